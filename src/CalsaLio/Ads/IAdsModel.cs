/*
 * Contract for an ad coordinator: Init takes a waterfall config and the provider services, and
 * SetConsent takes a consent flag. IsAdReady and TryShowAd answer per AdPlacement with a bool, and
 * two signals cover show and completion.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Ads.Signals;
using CalsaLio.Ads.Configs;
using System.Collections.Generic;

namespace CalsaLio.Ads
{
    public interface IAdsModel
    {
        OnAdShowSignal OnAdShow { get; }
        OnAdCompleteSignal OnAdComplete { get; }
        
        void Init(AdsWaterfallConfig config, IEnumerable<IAdsProviderService> services);
        void SetConsent(bool consent);
        bool IsAdReady(AdPlacement placement);
        bool TryShowAd(AdPlacement placement);
    }
}
