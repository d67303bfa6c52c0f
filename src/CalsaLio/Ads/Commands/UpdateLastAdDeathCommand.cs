/*
 * When an ad completes, records the session death count in the interstitial or rewarded field,
 * chosen by placement type. Later checks subtract this mark to count deaths since that ad.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Strange;
using CalsaLio.Statistics.API;
using UnityEngine;

namespace CalsaLio.Ads.Commands
{
    public class UpdateLastAdDeathCommand : HCommand
    {
        [Inject] private AdResultData adResult;
        [Inject] private ISessionStatistics sessionStatistics;
        
        public override void Execute()
        {
            if (adResult.placement.IsInterstitial())
            {
                sessionStatistics.AdsDeathStatistics.LastInterstitialAdDeathsCount = sessionStatistics.DeathsCount;
            }
            // The two checks are independent, so a placement matching both types updates both
            // fields.
            if (adResult.placement.IsRewarded())
            {
                sessionStatistics.AdsDeathStatistics.LastRewardedAdDeathsCount = sessionStatistics.DeathsCount;
            }
        }
    }
}
