/*
 * Logs options_clicked when the settings button is clicked, tagged menu and button, with the
 * current game state from GameStateAnalyticsModel as the third value.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class SettingsButtonAnalyticsMediator : HButtonMediator<SettingsButton>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private GameStateAnalyticsModel gameStateAnalytics;
        
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("options_clicked")
                .ST1("menu").ST2("button").ST3(gameStateAnalytics.State));
        }
    }
}
