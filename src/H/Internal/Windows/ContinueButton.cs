/*
 * Runs a countdown on the continue offer. If the game can continue and a rewarded ad is ready,
 * enabling the object hides the no-thanks button and starts a coroutine that drains fillInImage
 * over the configured visible time, showing the no-thanks button partway through. Continue stops
 * the countdown and plays the continue video. A finished video hides the result and continue
 * windows and resumes the game; any other result, or the countdown ending, closes the continue
 * window. Each step logs a gameplay/continue analytics event.
 */
using System.Collections;
using H.Common;
using H.Common.Ads;
using H.Common.Analytics;
using H.Framework;
using H.Framework.Interstitial;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace H.Internal.Windows
{
    public class ContinueButton : MonoBehaviour
    {
        [SerializeField]
        private Image fillInImage;

        [SerializeField]
        private Image[] continueBorders;

        [SerializeField]
        private Image continueIcon;

        [SerializeField]
        private float countingDelay;

        [SerializeField]
        private GameObject noThanksButton;

        private InterstitialConfig config;

        /// <summary>
        /// Loaded on first access and cached, so later reads reuse the same config object.
        /// </summary>
        private InterstitialConfig Config {
            get {
                if (config == null) {
                    GetNewConfig();
                }

                return config;
            }
        }

        private float CountingTime {
            get { return Config.ContinueButtonVisibleTime; }
        }

        /// <summary>
        /// A frame whose unscaled delta reaches this many seconds is not taken off the timer, so
        /// one long stall does not use up the countdown.
        /// </summary>
        private const float UnusualLengthOfDeltaTime = 1f;

        private void GetNewConfig() {
            config = CalsaLio.Config.GetConfig<InterstitialConfig>();
        }

        /// <summary>
        /// Awake runs once per instance, so this event is logged once even if the object is enabled
        /// many times.
        /// </summary>
        private void Awake() {
            if (HCommon.Game.CanContinue() && HCommon.Ads.IsAdReady(AdType.Rewarded)) {
                AnalyticsLog("continue_button_shown");
            }
        }

        private void OnEnable() {
            if (HCommon.Game.CanContinue() && HCommon.Ads.IsAdReady(AdType.Rewarded)) {
                noThanksButton.SetActive(false);
                StartCoroutine(StartCounting());
            }
            else {
                HideContinueButton();
            }
        }

        private IEnumerator StartCounting() {
            fillInImage.fillAmount = 1f;
            float timer = CountingTime;
            // Example: a visible time of 5 and a percent of 0.6 give (1 - 0.6) * 5 = 2, so
            // no-thanks appears once the timer falls to 2, after 3 seconds of counting. A percent
            // of 0 gives the full time, so the button shows at once, before the delay.
            float bottomButtonsTime = (1f - Config.PercentOfContinueTimeBeforeBottomButtonsShow) * CountingTime;

            TryShowBottomButtons(timer, bottomButtonsTime);

            yield return new WaitForSecondsRealtime(countingDelay);

            while (timer > 0f) {
                TryShowBottomButtons(timer, bottomButtonsTime);

                yield return new WaitForEndOfFrame();

                // Time spent while an ad plays, or on an overlong frame, is not counted.
                if (ValidDeltaTime() && !CalsaLio.Ads.IsPlayingAd()) {
                    timer -= Time.unscaledDeltaTime;
                }

                fillInImage.fillAmount = timer / CountingTime;
            }

            HideContinueButton();
            AnalyticsLog("continue_time_end");
        }

        private void TryShowBottomButtons(float timer, float bottomButtonsTime) {
            if (timer <= bottomButtonsTime && !noThanksButton.activeInHierarchy) {
                noThanksButton.SetActive(true);

                AnalyticsLog("no_thanks_button_shown");
            }
        }

        private bool ValidDeltaTime() {
            return Time.unscaledDeltaTime < UnusualLengthOfDeltaTime;
        }

        [UsedImplicitly]
        public void Continue() {
            // Stops the countdown so it cannot close the continue window while the video is
            // showing.
            StopAllCoroutines();

            if (HCommon.Game.CanContinue() && HCommon.Ads.IsAdReady(AdType.Rewarded)) {
                HCommon.Ads.ShowContinueVideo(OnFinishContinue);
            }
            else {
                HideContinueButton();
            }

            AnalyticsLog("continue_button_click");
        }

        private void OnFinishContinue(AdsResult result, string adsProvider) {
            if (result == AdsResult.Finished) {
                CalsaLio.Windows.TryHideWindow<WindowResult>();
                CalsaLio.Windows.TryHideWindow<WindowContinue>();
                HCommon.Game.ContinueGame();
            }
            else {
                HideContinueButton();
            }
        }

        private void HideContinueButton() {
            CalsaLio.Windows.CloseContinue();
        }

        private void AnalyticsLog(string eventType) {
            var eventData = new CustomEventData(
                eventType, AnalyticsConst.VALUE_GAMEPLAY, AnalyticsConst.VALUE_CONTINUE,
                AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);

            HCommon.Analytics.LogCustomEvent(eventData);
        }
    }
}
