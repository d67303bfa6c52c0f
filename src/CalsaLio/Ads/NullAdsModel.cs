/*
 * Do-nothing IAdsModel: no ad is ever ready or shown, so every show attempt returns false and no
 * completion follows.
 */
using System.Collections.Generic;
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using CalsaLio.Ads.Signals;
using JetBrains.Annotations;

namespace CalsaLio.Ads {
    [UsedImplicitly]
    public class NullAdsModel : IAdsModel {
        /// <summary>
        /// Each read builds a new signal, so a listener added through one read is not held by the
        /// next one.
        /// </summary>
        public OnAdShowSignal OnAdShow => new OnAdShowSignal();
        public OnAdCompleteSignal OnAdComplete => new OnAdCompleteSignal();

        public void Init(AdsWaterfallConfig config, IEnumerable<IAdsProviderService> services) { }
        public void SetConsent(bool consent) { }
        public bool IsAdReady(AdPlacement placement) => false;
        public bool TryShowAd(AdPlacement placement) => false;
    }
}
