/*
 * Binds the views shown with the customization window to their mediators. Each
 * CustomizationItemButton gets both an item mediator and a button sound mediator.
 */
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.RetentionBonus;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Economy
{
	public class BindCustomizationWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<CustomizationItemButton>()
				.ToMediator<CustomizationItemMediator>()
				.ToMediator<HButtonSoundMediator>();
			
			// BindCurrencyViewsCommand also binds SoftCurrencyIcon to the same mediator.
			mediationBinder.BindView<SoftCurrencyIcon>().ToMediator<SoftCurrencyIconMediator>();
			mediationBinder.BindView<RetentionBonusButton>().ToMediator<RetentionBonusMediator>();
		}
	}
}
