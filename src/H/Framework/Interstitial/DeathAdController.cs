/*
 * Shows a death interstitial after enough gameplay losses, counting each loss from HCommon.Game
 * and choosing by whether the game can still continue; thresholds come from InterstitialConfig,
 * which is reloaded when a fetched config is applied.
 */
#region Using Directives

using H.Common;
using H.Common.Ads;

#endregion

namespace H.Framework.Interstitial
{
    public class DeathAdController
    {
        private int deathsFromLastAd;

        private InterstitialConfig config;
        private InterstitialConfig Config
        {
            get
            {
                if (config == null)
                {
                    GetNewConfig();
                }

                return config;
            }
        }

        public DeathAdController()
        {
            HCommon.Game.OnGameplayLost += OnGameplayLost;
            HCommon.Config.OnConfigFetched += OnConfigFetched;
        }

        private void GetNewConfig()
        {
            config = CalsaLio.Config.GetConfig<InterstitialConfig>();
        }

        private void OnConfigFetched(bool applied)
        {
            if (applied)
            {
                GetNewConfig();
            }
        }

        private void OnGameplayLost()
        {
            deathsFromLastAd++;

            // The counter is reset as soon as the show call is made, whatever the ad's outcome,
            // since the result callback does nothing.
            if (CanShowDeathInterstitial())
            {
                CalsaLio.Ads.ShowDeathInterstitialVideo((x, y) => { });
                deathsFromLastAd = 0;
            }
        }

        private bool CanShowDeathInterstitial()
        {
            // Needs more losses than the setting: with the default of 1, the second loss since the
            // last ad is the first that can show one.
            if (deathsFromLastAd <= Config.DeathsCountBetweenDeathAd)
            {
                return false;
            }

            if (HCommon.Game.CanContinue())
            {
                if (Config.ShowDeathAdBeforeContinue)
                {
                    return true;
                }
            }
            else
            {
                if (Config.ShowDeathAdAfterContinue)
                {
                    return true;
                }
            }
             
            return false;
        }
    }
}
