/*
 * Counts each completed ad in lifetime statistics. A nonzero count moves interstitial checks onto
 * the next-ad parameters.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Commands
{
    public class IncrementAdsDisplayedCountCommand : HCommand
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;
        
        public override void Execute()
        {
            lifetimeStatistics.AdsDisplayedCount++;
        }
    }
}
