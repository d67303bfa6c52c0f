/*
 * Offers soft currency for watching an ad on the result window. The object deactivates itself in
 * Awake and appears only through Show, which fills in the reward amount and icons and can queue a
 * hide callback. A click requests the currency ad and hides the button at once; when the ad
 * reports back, OnAdFinished plays a currency animation spawned by windowResult. Every step logs
 * an analytics event that carries the configured reward value.
 */
using System.Collections.Generic;
using H.Common;
using H.Common.Analytics;
using H.Framework;
using H.Framework.Config;
using H.Framework.Interstitial;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace H.Internal.Windows.InGameWindows.CurrencyAddAnimation
{
    public class CurrencyAdButton : MonoBehaviour
    {
        [SerializeField]
        private Text currencyText;

        [SerializeField]
        private Image currencyImage;

        [SerializeField]
        private Image currencyOutlineImage;

        [SerializeField]
        private WindowResult windowResult;

        private InterstitialConfig config;

        private InterstitialConfig Config {
            get {
                if (config == null) {
                    config = CalsaLio.Config.GetConfig<InterstitialConfig>();
                }

                return config;
            }
        }

        public bool CanShowAd() {
            return HCommon.Interstital.CanShowCurrencyAd();
        }

        private static UnityAction ok;

        /// <summary>
        /// Starts as an empty lambda, so Hide can invoke it without a null check.
        /// </summary>
        public UnityAction onHideAction = () => { };

        private void Awake() {
            gameObject.SetActive(false);
        }

        public void Show(UnityAction hideAction = null) {
            AnalyticsLog("reward_shown");

            // Example: a CurrencyAdValue of 50 shows "+50".
            currencyText.text = $"+{Config.CurrencyAdValue}";
            GameEconomyConfig config = HCommon.Config.GetGameConfig().EconomyConfig;
            currencyImage.sprite = config.SoftCurrencyIcon;
            currencyOutlineImage.sprite = config.SoftCurrencyIcon;

            if (hideAction != null) {
                // Delegates add up: each Show call with an action adds it to the ones before, and
                // Hide invokes all of them.
                onHideAction += hideAction;
            }

            gameObject.SetActive(true);
        }

        [UsedImplicitly]
        public void OnClick() {
            HCommon.Interstital.ShowCurrencyAd(OnAdFinished);

            AnalyticsLog("reward_clicked");

            // Hides right after the ad request, without waiting for the ad result.
            Hide();
        }

        private void Hide() {
            gameObject.SetActive(false);
            onHideAction.Invoke();
        }

        /// <summary>
        /// Receives the currency total before the reward and the amount added; the animation uses
        /// both to count from the old total.
        /// </summary>
        private void OnAdFinished(long beforeAddCurrency, int toAddCurrency) {
            GameEconomyConfig config = HCommon.Config.GetGameConfig().EconomyConfig;

            AddCurrencyAnimation addCurrencyAnimation = windowResult.SpawnCurrencyAdAnimation();
            var animParams = new AnimParams(config.SoftCurrencyIcon, beforeAddCurrency, toAddCurrency);

            addCurrencyAnimation.Play(animParams);

            AnalyticsLog("reward_collected");
        }

        private void AnalyticsLog(string eventType) {
            var eventParams = new Dictionary<string, object> {
                { AnalyticsConst.PARAM_VALUE, Config.CurrencyAdValue }
            };

            var eventData = new CustomEventData(
                eventType,
                AnalyticsConst.VALUE_GAMEPLAY,
                AnalyticsConst.VALUE_RESULT,
                eventParams,
                AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);

            HCommon.Analytics.LogCustomEvent(eventData);
        }
    }
}
