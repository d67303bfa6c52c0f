/*
 * Puts the MoPub provider in front of the rest of the game. Init picks that service from the list,
 * subscribes to its completion event and starts it; after that, the other calls pass straight
 * through. Each successful show and each completion is sent again as a signal, so listeners such
 * as the analytics commands can react.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using CalsaLio.Ads.Signals;
using UnityEngine;

namespace CalsaLio.Ads {
    public class MoPubAdsModel : IAdsModel {
        [Inject] public OnAdShowSignal OnAdShow { get; private set; }
        [Inject] public OnAdCompleteSignal OnAdComplete { get; private set; }
        
        private IAdsProviderService moPubService;

        public void Init(AdsWaterfallConfig config, IEnumerable<IAdsProviderService> services) {
            // Matches on the provider ID. If nothing matches, Init returns early and moPubService
            // stays null, and the other methods call it directly, so a match is required before
            // they run.
            moPubService = services.FirstOrDefault(x => x.ProviderID == Services.MoPubAdsService.PROVIDER_ID);
            if (moPubService == null) 
                return;

            moPubService.OnAdComplete += AdCompleted;
            moPubService.Init();
        }

        private void AdCompleted(AdResultData adResultData) {
            Debug.LogFormat("[Ads] Ad complete: {0} from: {1}.", adResultData.placement, adResultData.provider);
            OnAdComplete.Dispatch(adResultData);
        }

        public void SetConsent(bool consent) => moPubService.SetConsent(consent);
        public bool IsAdReady(AdPlacement placement) => moPubService.IsAdReady(placement);

        public bool TryShowAd(AdPlacement placement) {
            if (!moPubService.TryShowAd(placement)) 
                return false;

            OnAdShow.Dispatch(new AdShowData(placement, moPubService.ProviderID));
            return true;
        }
    }
}
