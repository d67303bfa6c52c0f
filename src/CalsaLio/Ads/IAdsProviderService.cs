/*
 * Contract for one ad source, identified by ProviderID, that reports each attempt through a
 * UnityAction event carrying AdResultData.
 */
using CalsaLio.Ads.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads
{
    public interface IAdsProviderService
    {
        event UnityAction<AdResultData> OnAdComplete;

        /// <summary>
        /// Consent is false when Init is called without an argument.
        /// </summary>
        void Init(bool targetedAdsConsent = false);
        void SetConsent(bool consent);
        bool IsAdReady(AdPlacement placement);
        bool TryShowAd(AdPlacement placement);
        string ProviderID { get; }
    }
}
