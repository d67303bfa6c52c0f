/*
 * Logs no_thanks_button_click on click and no_thanks_button_shown on each enable once a game has
 * started, both tagged gameplay and continue.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class SkipContinueAnalyticsMediator : HButtonMediator<SkipContinueButton>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private ContinueAnalyticsModel continueAnalytics;
        
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("no_thanks_button_click")
                .ST1("gameplay").ST2("continue"));
        }

        private void OnEnable()
        {
            // CanLogContinue stays false until ContinueAnalyticsModel receives GameStartSignal, so
            // enables before the first game are not logged.
            if (continueAnalytics.CanLogContinue)
            {
                analytics.LogEvent(factory.CreateEvent("no_thanks_button_shown")
                    .ST1("gameplay").ST2("continue"));
            }
        }
    }
}
