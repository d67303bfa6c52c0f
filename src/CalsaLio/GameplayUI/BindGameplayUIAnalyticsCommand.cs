/*
 * Adds analytics mediators alongside the gameplay UI buttons' existing mediators and registers one
 * shared ContinueAnalyticsModel.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Models;
using CalsaLio.Economy.Currency.Bonus;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
    public class BindGameplayUIAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            // ToSingleton makes every injection of ContinueAnalyticsModel receive the same object.
            injectionBinder.Bind<ContinueAnalyticsModel>().ToSingleton();
            // GetBinding extends a view binding made elsewhere instead of creating one, so the
            // BindView calls for these buttons, most of them in BindBottomBarCommand, must run
            // before this command.
            mediationBinder.GetBinding<RestartButton>().To<RestartButtonAnalyticsMediator>();
            mediationBinder.GetBinding<CurrencyBonusButton>().To<CurrencyBonusAnalyticsMediator>();
            mediationBinder.GetBinding<LeaderboardButton>().To<LeaderboardButtonAnalyticsMediator>();
            mediationBinder.GetBinding<SettingsButton>().To<SettingsButtonAnalyticsMediator>();
            mediationBinder.GetBinding<CustomizationButton>().To<CustomizationButtonAnalyticsMediator>();
            mediationBinder.GetBinding<ContinueButton>().To<ContinueAnalyticsMediator>();
            mediationBinder.GetBinding<SkipContinueButton>().To<SkipContinueAnalyticsMediator>();
        }
    }
}
