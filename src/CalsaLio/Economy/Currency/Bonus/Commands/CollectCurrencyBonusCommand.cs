/*
 * Adds the int dispatched with CollectCurrencyBonusSignal to the economy's soft currency.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency.Bonus.Commands
{
	public class CollectCurrencyBonusCommand : HCommand
	{
		[Inject] private int currencyAmount;
		[Inject] private IEconomyModel economy;

		public override void Execute()
		{
			economy.SoftCurrency += currencyAmount;
		}
	}
}
