/*
 * Command that calls Init on the injected ContinueAnalyticsModel, so it starts listening for game
 * start and continue signals.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class InitContinueAnalyticsCommand : HCommand
    {
        [Inject] private ContinueAnalyticsModel continueAnalytics;
        
        public override void Execute()
        {
            continueAnalytics.Init();
        }
    }
}
