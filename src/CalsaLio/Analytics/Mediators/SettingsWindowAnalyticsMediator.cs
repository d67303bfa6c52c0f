/*
 * Logs options_closed when the settings window hides; unlike the button event, the game state goes
 * in the second slot after menu and there is no button tag.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Settings;

namespace CalsaLio.Analytics.Mediators
{
    public class SettingsWindowAnalyticsMediator : WindowBaseAnalyticsMediator<SettingsWindow>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private GameStateAnalyticsModel gameStateAnalytics;
        
        protected override void LogCloseEvent()
        {
            analytics.LogEvent(factory.CreateEvent("options_closed")
                .ST1("menu").ST2(gameStateAnalytics.State));
        }
    }
}
