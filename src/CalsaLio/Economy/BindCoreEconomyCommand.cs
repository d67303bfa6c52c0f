/*
 * Sets up the economy. Signals and models are bound as cross-context singletons, so every context
 * shares one instance. Commands are also bound to bonus signals. A collected retention bonus
 * increments the claimed count and opens the retention window. A collected currency bonus adds
 * currency, shows the bonus window and records analytics. Customization activation goes to the
 * HApi command.
 */
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Currency.Bonus;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.RetentionBonus;
using CalsaLio.Economy.RetentionBonus.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Economy
{
	public class BindCoreEconomyCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<OnSoftCurrencySignal>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<OnCustomizationActivatedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnCustomizationUnlockedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnCustomizationUnlockFailedSignal>().ToSingleton().CrossContext();

			injectionBinder.Bind<OnCurrencyBonusStatusSignal>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<RetentionBonusTimerUpdateSignal>().ToSingleton().CrossContext();

			injectionBinder.Bind<RetentionBonusChangedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<RetentionBonusCollectedSignal>().ToSingleton().CrossContext();
			
			// CurrencyBonusModel's injected signal properties resolve to the singleton signals
			// bound above, so its dispatches reach the command bindings below.
			injectionBinder.Bind<IEconomyModel>().To<EconomyModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IRetentionBonusModel>().To<RetentionBonusModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ICurrencyBonusModel>().To<CurrencyBonusModel>().ToSingleton().CrossContext();

			commandBinder.Bind<RetentionBonusCollectedSignal>()
				.To<IncrementRetentionBonusClaimedCommand>()
				.To<OpenRetentionWindowCommand>();

			// The int this signal dispatches is injected into these commands, as the amount in
			// CollectCurrencyBonusCommand and ShowCurrencyBonusWindowCommand.
			commandBinder.Bind<CollectCurrencyBonusSignal>()
				.To<Currency.Bonus.Commands.CollectCurrencyBonusCommand>()
				.To<Currency.Bonus.Commands.ShowCurrencyBonusWindowCommand>()
				.To<Analytics.Commands.CurrencyBonusCollectedAnalyticsCommand>();
			
			commandBinder.Bind<OnCustomizationActivatedSignal>().To<API.Commands.HApiCustomizationActivatedCommand>();
		}
	}
}
