/*
 * Base for ad providers. It stores the provider config for subclasses and declares what each
 * provider must supply: init, consent, readiness and showing, plus a provider ID and a completion
 * event.
 */
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Services {
    public abstract class AbstractAdsService : IAdsProviderService {
        protected AbstractAdsService(AdsProviderConfig config) {
            this.config = config;
        }

        public abstract void Init(bool targetedAdsConsent = false);
        public abstract void SetConsent(bool consent);
        public abstract bool IsAdReady(AdPlacement placement);
        public abstract bool TryShowAd(AdPlacement placement);
        public abstract string ProviderID { get; }
        public abstract event UnityAction<AdResultData> OnAdComplete;

        protected readonly AdsProviderConfig config;
    }
}
