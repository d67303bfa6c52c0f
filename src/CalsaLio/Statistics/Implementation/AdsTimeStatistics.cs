/*
 * Holds two float times for interstitial and rewarded ads, plus a combined LastAdTime.
 */
using UnityEngine;

namespace CalsaLio.Statistics.Implementation {
    public class AdsTimeStatistics {
        public float LastInterstitialAdTime { get; set; }
        public float LastRewardedAdTime { get; set; }
        /// <summary>
        /// A value of 0 is treated as unset: if one time is 0, the other is returned; otherwise the
        /// smaller one is. For example, 0 and 40.5 give 40.5, while 30 and 40.5 give 30.
        /// </summary>
        public float LastAdTime {
            get {
                if (LastInterstitialAdTime == 0f) {
                    return LastRewardedAdTime;
                }
                if (LastRewardedAdTime == 0f) {
                    return LastInterstitialAdTime;
                }

                return Mathf.Min(LastRewardedAdTime, LastInterstitialAdTime);
            }
        }

        public override string ToString() {
            return $"{nameof(LastInterstitialAdTime)}: {LastInterstitialAdTime}\n" +
                   $"{nameof(LastRewardedAdTime)}: {LastRewardedAdTime}";
        }
    }
}
