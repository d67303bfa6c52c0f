/*
 * Base command for interstitial placements: subclasses supply the placement and an enabled flag.
 * Execute asks the ads model for an ad only when the time and death thresholds are met. The
 * first-ad parameters apply while the lifetime ad count is zero, and the next-ad parameters apply
 * afterwards. AllAdsResetCounter decides whether time and deaths are measured from the last ad of
 * any kind or from the last interstitial.
 */
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using CalsaLio.Config;
using CalsaLio.Strange;
using CalsaLio.Statistics.API;
using UnityEngine;

namespace CalsaLio.Ads.Commands
{
    public abstract class HInterstitialAdCommand : HCommand
    {
        protected abstract AdPlacement AdPlacement { get; }
        protected abstract bool AdEnabled { get; }

        [Inject] protected IAdsModel ads;
        [Inject] protected IConfigService configService;
        [Inject] protected ISessionStatistics sessionStatistics;
        [Inject] protected ILifetimeStatistics lifetimeStatistics;

        protected InterstitialAdsConfig Config => configService.GetConfig<InterstitialAdsConfig>();

        public override void Execute()
        {
            if (AdEnabled && ShouldShowAd())
            {
                ads.TryShowAd(AdPlacement);
            }
        }

        private bool ShouldShowAd()
        {
            var isFirstTime = lifetimeStatistics.AdsDisplayedCount == 0;
            var showParameters = isFirstTime ? Config.FirstAdShowParameters : Config.NextAdsShowParameters;

            return ShouldShowAd(showParameters);
        }

        private bool ShouldShowAd(InterstitialShowParameters showParameters)
        {
            // Time must strictly exceed its threshold, while deaths only need to reach theirs. For
            // example, thresholds of 60 and 3 pass at 61 and 3, but not at exactly 60.
            var isTimeToShowAd = GetSecondsFromLastAdViewed() > showParameters.TimeBeforeAdShown;
            var isDeathToShowAd = GetDeathsFromLastAdViewed() >= showParameters.DeathsBeforeAdShown;
            return isTimeToShowAd && isDeathToShowAd;
        }

        private float GetSecondsFromLastAdViewed()
        {
            var lastAdTime = Config.AllAdsResetCounter 
                ? sessionStatistics.AdsTimeStatistics.LastAdTime 
                : sessionStatistics.AdsTimeStatistics.LastInterstitialAdTime;
            
            // Unscaled time keeps counting while timeScale is changed, matching the value
            // UpdateLastAdTimeCommand stores.
            return Time.unscaledTime - lastAdTime;
        }

        private int GetDeathsFromLastAdViewed()
        {
            var lastAdDeathsCount = Config.AllAdsResetCounter
                ? sessionStatistics.AdsDeathStatistics.LastAdDeathsCount
                : sessionStatistics.AdsDeathStatistics.LastInterstitialAdDeathsCount;

            return sessionStatistics.DeathsCount - lastAdDeathsCount;
        }
    }
}
