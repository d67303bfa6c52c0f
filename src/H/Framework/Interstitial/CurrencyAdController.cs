/*
 * Decides when a rewarded currency ad may be shown and pays out soft currency when one finishes.
 * Gameplay start and loss events from HCommon.Game feed a loss counter and the length of the last
 * game. CanShowCurrencyAd compares both against the lazily loaded InterstitialConfig.
 * TryShowCurrencyAd resets the counter and shows the ad through CalsaLio.Ads, and CurrencyAdResult
 * credits the wallet and reports the old balance and the amount to the caller.
 */
using System;

using H.Common;
using H.Common.Ads;
using UnityEngine;

namespace H.Framework.Interstitial
{
    internal class CurrencyAdController
    {
        private float startGameTime;
        private float lastGameDuration;

        /// <summary>
        /// Losses since the last currency ad attempt; TryShowCurrencyAd resets it before the ad's
        /// result is known.
        /// </summary>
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

        public CurrencyAdController()
        {
            HCommon.Game.OnGameplayStart += OnGameplayStart;
            HCommon.Game.OnGameplayLost += OnGameplayLost;
            HCommon.Config.OnConfigFetched += OnConfigFetched;
        }

        private void OnGameplayStart()
        {
            startGameTime = Time.unscaledTime;
        }

        private void OnGameplayLost()
        {
            deathsFromLastAd++;
            lastGameDuration = Time.unscaledTime - startGameTime;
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

        public bool CanShowCurrencyAd()
        {
            if (!Config.CurrencyAdEnabled)
            {
                return false;
            }

            // The loss count must exceed the setting: with GamesBetweenCurrencyAds = 1, the first
            // loss gives 1 <= 1 and is refused, while the second gives 2 and passes.
            if (deathsFromLastAd <= Config.GamesBetweenCurrencyAds)
            {
                return false;
            }

            float gameplayTimeBeforeAd = Config.GameplayTimeBeforeCurrencyAd;
            if (lastGameDuration < gameplayTimeBeforeAd)
            {
                return false;
            }

            return true;
        }

        public void TryShowCurrencyAd(Action<long, int> onCurrencyAdEnd)
        {
            if (CanShowCurrencyAd())
            {
                deathsFromLastAd = 0;
                CalsaLio.Ads.ShowCurrencyAd((x, y) => CurrencyAdResult(x, y, onCurrencyAdEnd));
            }
        }

        private void CurrencyAdResult(AdsResult result, string adsProvider, Action<long, int> onCurrencyAdd)
        {
            if (result == AdsResult.Finished)
            {
                int amount = Config.CurrencyAdValue;

                // Read before the currency is added, so the callback gets the balance from before
                // the reward.
                long oldCurrencyAmount = HCommon.Save.GetGameWallet().GameCurrency;
                HCommon.Shop.TryAddSoftCurrency(amount);

                onCurrencyAdd.Invoke(oldCurrencyAmount, amount);
            }
        }
    }
}
