/*
 * Runs the bonus model's Init, which loads its config; until then, Amount reads zero.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency.Bonus.Commands
{
	public class InitCurrencyBonusCommand : HCommand
	{
		[Inject] private ICurrencyBonusModel currencyBonus;
		
		public override void Execute()
		{
			currencyBonus.Init();
		}
	}
}
