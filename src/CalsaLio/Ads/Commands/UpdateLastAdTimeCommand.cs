/*
 * Stamps the unscaled time of a completed ad into the rewarded or interstitial field, chosen by
 * placement type. HInterstitialAdCommand later subtracts the interstitial stamp from the current
 * unscaled time.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Strange;
using CalsaLio.Statistics.API;
using UnityEngine;

namespace CalsaLio.Ads.Commands
{
    public class UpdateLastAdTimeCommand : HCommand
    {
        [Inject] private AdResultData adResultData;
        [Inject] private ISessionStatistics sessionStatistics;
        
        public override void Execute()
        {
            // Read once so that both fields, if both match, get the same value.
            var time = Time.unscaledTime;
            if (adResultData.placement.IsRewarded())
            {
                sessionStatistics.AdsTimeStatistics.LastRewardedAdTime = time;
            }
            if (adResultData.placement.IsInterstitial())
            {
                sessionStatistics.AdsTimeStatistics.LastInterstitialAdTime = time;
            }
        }
    }
}
