/*
 * Command that calls Init on the injected GameStateAnalyticsModel, so its State starts following
 * pause, end and restart signals.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class InitGameStateAnalyticsCommand : HCommand
    {
        [Inject] private GameStateAnalyticsModel gameStateAnalytics;
        
        public override void Execute()
        {
            gameStateAnalytics.Init();
        }
    }
}
