/*
 * Holds two death counters tied to interstitial and rewarded ads, plus a combined
 * LastAdDeathsCount.
 */
using UnityEngine;

namespace CalsaLio.Statistics.Implementation {
    public class AdsDeathStatistics {
        public int LastInterstitialAdDeathsCount { get; set; }
        public int LastRewardedAdDeathsCount { get; set; }
        /// <summary>
        /// A value of 0 is treated as unset: if one counter is 0, the other is returned as is;
        /// otherwise the smaller one is returned. For example, 0 and 3 give 3, while 5 and 2 give
        /// 2.
        /// </summary>
        public int LastAdDeathsCount {
            get {
                if (LastInterstitialAdDeathsCount == 0) {
                    return LastRewardedAdDeathsCount;
                }
                if (LastRewardedAdDeathsCount == 0) {
                    return LastInterstitialAdDeathsCount;
                }

                return Mathf.Min(LastRewardedAdDeathsCount, LastInterstitialAdDeathsCount);
            }
        }

        public override string ToString() {
            return $"{nameof(LastInterstitialAdDeathsCount)}: {LastInterstitialAdDeathsCount}\n" +
                   $"{nameof(LastRewardedAdDeathsCount)}: {LastRewardedAdDeathsCount}";
        }
    }
}
