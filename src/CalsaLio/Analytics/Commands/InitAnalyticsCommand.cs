/*
 * Command that starts four analytics models (customization, high score, launch and input) by
 * calling Init on each injected instance, which subscribes them to their signals or starts their
 * per-frame polling.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class InitAnalyticsCommand : HCommand
    {
        [Inject] private CustomizationAnalyticsModel customizationAnalytics;
        [Inject] private HighScoreAnalyticsModel highScoreAnalytics;
        [Inject] private LaunchAnalyticsModel launchAnalytics;
        [Inject] private InputAnalyticsModel inputAnalytics;
        
        public override void Execute()
        {
            InitAnalytics();
        }

        private void InitAnalytics()
        {
            customizationAnalytics.Init();
            highScoreAnalytics.Init();
            launchAnalytics.Init();
            inputAnalytics.Init();
        }
    }
}
