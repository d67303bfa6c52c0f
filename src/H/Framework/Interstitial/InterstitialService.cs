/*
 * Component that owns the three ad controllers and gives other code one place to ask for restart
 * and currency ads. Init creates all of them. The restart controller is added as a component on
 * this GameObject, while the death and currency controllers are plain objects that subscribe to
 * game events in their constructors. Death ads therefore run only once Init has been called.
 */
#region Using Directives

using System;
using UnityEngine;

#endregion

namespace H.Framework.Interstitial
{
    public class InterstitialService : MonoBehaviour
    {
        private RestartAdController restartAdController;
        private RestartAdController RestartAdController
        {
            get
            {
                if (restartAdController == null)
                {
                    // Unity's overloaded null check is also true for a destroyed component, so a
                    // removed controller is added again here.
                    restartAdController = gameObject.AddComponent<RestartAdController>();
                }

                return restartAdController;
            }
        }

        private DeathAdController deathAdController;

        private CurrencyAdController currencyAdController;
        private CurrencyAdController CurrencyAdController
        {
            get
            {
                if (currencyAdController == null)
                {
                    currencyAdController = new CurrencyAdController();
                }

                return currencyAdController;
            }
        }

        private void InitControllers()
        {
            if (restartAdController == null)
            {
                restartAdController = gameObject.AddComponent<RestartAdController>();
            }

            if (deathAdController == null)
            {
                deathAdController = new DeathAdController();
            }

            if (currencyAdController == null)
            {
                currencyAdController = new CurrencyAdController();
            }
        }

        internal void Init()
        {
            InitControllers();
        }

        internal void TryShowRestartInterstitial()
        {
            if (RestartAdController.CanShowRestartVideoAd())
            {
                // ResultCallback treats any outcome as shown and restarts both the time gap and
                // the game gap.
                CalsaLio.Ads.ShowRestartInterstitialVideo(RestartAdController.ResultCallback);
            }
        }

        public bool CanShowCurrencyAd()
        {
            return CurrencyAdController.CanShowCurrencyAd();
        }

        public void TryShowCurrencyAd(Action<long, int> onCurrencyAdEnd)
        {
            CurrencyAdController.TryShowCurrencyAd(onCurrencyAdEnd);
        }
    }
}
