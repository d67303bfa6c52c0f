/*
 * Sorts ad placements into rewarded and interstitial kinds. The two switches are separate, so a
 * placement in neither list counts as neither kind.
 */
using UnityEngine;

namespace CalsaLio.Ads.Data {
    public static class IsRewardedExtension {
        /// <summary>
        /// Continue, Currency and Custom count as rewarded; the ads service plays all three through
        /// one rewarded unit.
        /// </summary>
        public static bool IsRewarded(this AdPlacement placement) {
            switch (placement) {
                case AdPlacement.Continue:
                case AdPlacement.Currency:
                case AdPlacement.Custom:
                    return true;
                default:
                    return false;
            }
        }
        
        public static bool IsInterstitial(this AdPlacement placement) {
            switch (placement) {
                case AdPlacement.Death:
                case AdPlacement.Restart:
                    return true;
                default:
                    return false;
            }
        }
    }
}
