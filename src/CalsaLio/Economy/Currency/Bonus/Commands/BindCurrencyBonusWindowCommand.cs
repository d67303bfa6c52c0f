/*
 * Binds CurrencyBonusWindow views to CurrencyBonusWindowMediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency.Bonus.Commands
{
	public class BindCurrencyBonusWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<CurrencyBonusWindow>().ToMediator<CurrencyBonusWindowMediator>();
		}
	}
}
