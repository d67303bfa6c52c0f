/*
 * Binds the soft currency icon, the soft currency display and the currency bonus button to their
 * mediators. CurrencyBonusMediator drives the bonus button.
 */
using CalsaLio.GameplayUI.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency.Bonus.Commands
{
	public class BindCurrencyViewsCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<SoftCurrencyIcon>().ToMediator<SoftCurrencyIconMediator>();
			mediationBinder.BindView<SoftCurrencyView>().ToMediator<SoftCurrencyMediator>();
			mediationBinder.BindView<CurrencyBonusButton>().ToMediator<CurrencyBonusMediator>();
		}
	}
}
