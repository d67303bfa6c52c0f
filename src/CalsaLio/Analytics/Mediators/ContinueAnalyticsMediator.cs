/*
 * Logs clicks on the continue button and, each time the button is enabled after a game has
 * started, logs that the button was shown.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class ContinueAnalyticsMediator : HButtonMediator<ContinueButton>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private ContinueAnalyticsModel continueAnalytics;
        
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("continue_button_click")
                .ST1("gameplay").ST2("continue"));
        }

        /// <summary>
        /// Skips the shown event until ContinueAnalyticsModel has seen a game start, so enables
        /// before the first game log nothing.
        /// </summary>
        private void OnEnable()
        {
            if (continueAnalytics.CanLogContinue)
            {
                analytics.LogEvent(factory.CreateEvent("continue_button_shown")
                    .ST1("gameplay").ST2("continue"));
            }
        }
    }
}
