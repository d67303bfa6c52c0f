/*
 * Drives the MoPub Android SDK for every placement. Init starts the SDK; once the SDK reports
 * ready, OnInitComplete attaches the callbacks and requests every configured unit. Load, show and
 * failure callbacks keep a ready flag per unit and request a new ad whenever one is used up or
 * fails. All rewarded placements share the Currency unit, so the placement that was asked for is
 * kept and reported back when the video ends.
 */
using CalsaLio.Ads.Configs;
using CalsaLio.Ads.Data;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads.Services {
    public class MoPubAdsService : AbstractAdsService {
        public MoPubAdsService(AdsProviderConfig config) : base(config) { }

        public override event UnityAction<AdResultData> OnAdComplete;

        public override void Init(bool targetedAdsConsent = false) {
            // The handler is subscribed before the SDK starts, and the status map is created
            // before any callback can need it.
            MoPubManager.OnSdkInitalizedEvent += OnInitComplete;
            adsPlacementsStatus = new AdsPlacementsStatus();

            var sdkConfiguration = new MoPubBase.SdkConfiguration {
                AdUnitId = config.AppID,
                NetworksToInit = new[] {
                    MoPubBase.RewardedNetwork.Unity,
                    MoPubBase.RewardedNetwork.Facebook,
                    MoPubBase.RewardedNetwork.AdColony,
                    MoPubBase.RewardedNetwork.AdMob
                },
            };

            MoPubAndroid.InitializeSdk(sdkConfiguration);

            // Interstitial plugins are loaded for the Death and Restart units and rewarded plugins
            // only for the Currency unit, since every rewarded placement plays through that one
            // unit.
            MoPubAndroid.LoadInterstitialPluginsForAdUnits(new[] {
                config.GetAdPlacementData(AdPlacement.Death).ID, 
                config.GetAdPlacementData(AdPlacement.Restart).ID,
            });

            MoPubAndroid.LoadRewardedVideoPluginsForAdUnits(new[] {
                config.GetAdPlacementData(AdPlacement.Currency).ID,
            });
        }

        public override void SetConsent(bool consent) {
            if (consent) 
                MoPubAndroid.PartnerApi.GrantConsent();
            else
                MoPubAndroid.PartnerApi.RevokeConsent();
        }

        public override bool IsAdReady(AdPlacement placement) {
            // Until the SDK reports ready, this answers false without touching the status map.
            if (!MoPubAndroid.IsSdkInitialized) 
                return false;

            // Rewarded placements map to Currency. For example, Continue is ready only when the
            // Currency unit is flagged loaded and the SDK holds a video for it. A miss requests
            // another video, so polling this method also retries loading.
            var mopubPlacement = GetMoPubPlacement(placement);
            if (adsPlacementsStatus.GetPlacementStatus(config, mopubPlacement))
                return true;

            if (mopubPlacement.IsRewarded())
                RequestRewardedVideo(config.GetAdPlacementData(mopubPlacement).ID);
            
            return false;
        }

        public override bool TryShowAd(AdPlacement placement) {
            // The caller's rewarded placement is stored before it is mapped to Currency, so the
            // callbacks can report Continue or Custom. This happens before the readiness check, so
            // a failed attempt also overwrites it.
            if (placement.IsRewarded())
                shownPlacement = placement;

            var mopubPlacement = GetMoPubPlacement(placement);
            if (!IsAdReady(mopubPlacement)) 
                return false;
            
            ShowAdForPlacement(mopubPlacement);
            return true;
        }

        /// <summary>
        /// Each configured unit is marked not loaded and then requested; OnAdLoaded later sets its
        /// flag to true.
        /// </summary>
        private void OnInitComplete(string errorMsg) {
            AttachCallbacks();
            
            foreach (var data in config.Placements) {
                adsPlacementsStatus.SetPlacementStatus(data.ID, false);
                ReqestAdForPlacement(data);
            }
        }
        
        private static void ReqestAdForPlacement(AdPlacementData placementData) {
            if (placementData.Placement.IsRewarded()) {
                MoPubAndroid.RequestRewardedVideo(placementData.ID);
            } else {
                MoPubAndroid.RequestInterstitialAd(placementData.ID);
            }
        }
        
        private void AttachCallbacks() {
            MoPubManager.OnInterstitialShownEvent += OnInterstitialShown;
            MoPubManager.OnInterstitialLoadedEvent += OnAdLoaded;
            MoPubManager.OnInterstitialFailedEvent += OnInterstitialFailed;
            MoPubManager.OnInterstitialDismissedEvent += OnInterstitialDismissed;
            
            MoPubManager.OnRewardedVideoShownEvent += OnRewardedVideoShown;
            MoPubManager.OnRewardedVideoLoadedEvent += OnAdLoaded;
            MoPubManager.OnRewardedVideoFailedEvent += OnRewardedVideoFailed;
            MoPubManager.OnRewardedVideoFailedToPlayEvent += OnRewardedVideoFailedToPlay;
            MoPubManager.OnRewardedVideoReceivedRewardEvent += OnRewardedVideoReceived;
            MoPubManager.OnRewardedVideoClosedEvent += OnRewardedVideoClosed;
        }
        
        /// <summary>
        /// A shown interstitial is used up: its flag is cleared and the next ad for the same unit
        /// is requested at once.
        /// </summary>
        private void OnInterstitialShown(string adUnitID) {
            adsPlacementsStatus.SetPlacementStatus(adUnitID, false);
            MoPubAndroid.RequestInterstitialAd(adUnitID);
        }
        
        private void OnAdLoaded(string adUnitID) => adsPlacementsStatus.SetPlacementStatus(adUnitID, true);

        private void OnInterstitialFailed(string adUnitID, string message) {
            adsPlacementsStatus.SetPlacementStatus(adUnitID, false);
            MoPubAndroid.RequestInterstitialAd(adUnitID);
        }
        
        /// <summary>
        /// Always reports Finished; the placement is looked up from the unit ID, so it is Death or
        /// Restart depending on which unit closed.
        /// </summary>
        private void OnInterstitialDismissed(string adUnitID) {
            OnAdComplete.Dispatch(new AdResultData(GetPlacement(config, adUnitID), AdResult.Finished, ProviderID));
        }
        
        /// <summary>
        /// Clears the reward flag at the start of each video so that no reward carries over from an
        /// earlier one, then marks the unit used and requests a replacement right away.
        /// </summary>
        private void OnRewardedVideoShown(string adUnitID) {
            rewardedVideoStatus = default;
            adsPlacementsStatus.SetPlacementStatus(adUnitID, false);
            RequestRewardedVideo(adUnitID);
        }

        /// <summary>
        /// Resolves any rewarded unit ID to the shared Currency unit: the ID gives a placement, the
        /// placement maps to Currency, and Currency gives its ID.
        /// </summary>
        private void RequestRewardedVideo(string adUnitID) {
            var placement = GetMoPubPlacement(GetPlacement(config, adUnitID));
            MoPubAndroid.RequestRewardedVideo(GetPlacementID(config, placement));
        }

        private void OnRewardedVideoFailed(string adUnitID, string message) { 
            adsPlacementsStatus.SetPlacementStatus(adUnitID, false);
            RequestRewardedVideo(adUnitID);
        }
        
        private void OnRewardedVideoFailedToPlay(string adUnitID, string message) { 
            OnAdComplete.Dispatch(new AdResultData(shownPlacement, AdResult.Failed, ProviderID));
        }
        
        private void OnRewardedVideoReceived(string adUnitID, string message, float reward) => 
            rewardedVideoStatus.RewardedReceived = true;

        /// <summary>
        /// Finished if the reward event arrived during this video, otherwise Skipped; for example,
        /// closing a Continue video early reports Skipped for Continue.
        /// </summary>
        private void OnRewardedVideoClosed(string adUnitID) {
            var result = rewardedVideoStatus.RewardedReceived ? AdResult.Finished : AdResult.Skipped;
            
            OnAdComplete.Dispatch(new AdResultData(shownPlacement, result, ProviderID));
        }

        private void ShowAdForPlacement(AdPlacement placement) {
            var adUnitID = GetPlacementID(config, placement);
            if (placement.IsInterstitial()) {
                MoPubAndroid.ShowInterstitialAd(adUnitID);
                return;
            }

            MoPubAndroid.ShowRewardedVideo(adUnitID);
        }

        public override string ProviderID => PROVIDER_ID;
        
        private static string GetPlacementID(AdsProviderConfig config, AdPlacement placement) => config.GetAdPlacementData(placement).ID;
        private static AdPlacement GetPlacement(AdsProviderConfig config, string placementID) => config.GetAdPlacementData(placementID).Placement;
        /// <summary>
        /// Maps Continue, Currency and Custom to Currency; Death and Restart pass through
        /// unchanged.
        /// </summary>
        private static AdPlacement GetMoPubPlacement(AdPlacement placement) => placement.IsRewarded() ? AdPlacement.Currency : placement;
        
        public const string PROVIDER_ID = "mopub";
        private RewardedVideoStatus rewardedVideoStatus;
        private AdsPlacementsStatus adsPlacementsStatus;
        /// <summary>
        /// The last rewarded placement asked for, read by the close and fail-to-play callbacks.
        /// </summary>
        private AdPlacement shownPlacement;

        private const AdPlacement DEFAULT_REWARDED_PLACEMENT = AdPlacement.Currency;
    }
}
