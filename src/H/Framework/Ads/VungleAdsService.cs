/*
 * Implements IAdsService on the Vungle SDK for four slots, each mapped to a placement id from
 * VungleAdsConfig. TryInitialize subscribes to the SDK's initialize, started and finished events
 * and calls Vungle.init with the app id and all placements. Start, IsAdReady and ShowAd call it
 * until it has succeeded once. Readiness checks and playback go straight to the SDK by placement
 * id. After initialization and after each finished ad, a coroutine waits one second and requests a
 * load for every placement that has no ad available.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using H.Framework.Config;
using AdType = H.Common.Ads.AdType;

namespace H.Framework.Ads
{
	public class VungleAdsService : MonoBehaviour, IAdsService
	{
		public const string VUNGLE_ADS_PROVIDER = "vungle_ads";

		private UnityAction<H.Common.Ads.AdsResult, string> onAdFinish;
		private bool isPlaying;
		/// <summary>
		/// isConfigured is set once init has been called, and isInitialized only when the SDK
		/// raises its initialize event. Either flag stops TryInitialize from subscribing the
		/// handlers a second time.
		/// </summary>
		private bool isConfigured;
		private bool isInitialized;

		public UnityAction<H.Common.Ads.AdsResult, string> OnAdFinish
		{
			get { return onAdFinish; }
			set { onAdFinish = value; }
		}

		public string AdsProvider
		{
			get { return VUNGLE_ADS_PROVIDER; }
		}

		public bool IsPlayingAd
		{
			get { return isPlaying; }
		}

		public bool IsAdReady(AdType type)
		{
			TryInitialize();

			switch (type)
			{
				case H.Common.Ads.AdType.Death:
					return Vungle.isAdvertAvailable(GetConfig().GetDeathInterstitialPlacementID());
				case H.Common.Ads.AdType.Restart:
					return Vungle.isAdvertAvailable(GetConfig().GetInterstitialPlacementID());
				case H.Common.Ads.AdType.Rewarded:
					return Vungle.isAdvertAvailable(GetConfig().GetRewardedPlacementID());
				case H.Common.Ads.AdType.Currency:
					return Vungle.isAdvertAvailable(GetConfig().GetCurrencyAdPlacementID());
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}

		public void ShowAd(AdType type)
		{
			if (!IsAdReady(type))
				return;

			switch (type)
			{
				case H.Common.Ads.AdType.Death:
					StartDeathInterstitialVideo();
					break;
				case H.Common.Ads.AdType.Restart:
					StartInterstitialVideo();
					break;
				case H.Common.Ads.AdType.Rewarded:
					StartRewardedVideo();
					break;
				case H.Common.Ads.AdType.Currency:
					StartCurrencyAd();
					break;
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}

		private void Start()
		{
			TryInitialize();
		}

		private void TryInitialize()
		{
			if (isConfigured || isInitialized) return;

			var config = GetConfig();
			// With no config nothing is subscribed and isConfigured stays false, so the next call
			// tries again.
			if (config == null) return;

			// Subscribing before Vungle.init means OnInitialize is already attached when init
			// runs.
			InitializeEventHandlers();

			Vungle.init(config.GetAppID(), config.GetPlacements());

			isConfigured = true;
		}

		private VungleAdsConfig GetConfig()
		{
			var config = Framework.CalsaLio.Config.GetConfig<AdsConfig>();
			if (config == null)
			{
				return null;
			}

			return config.VungleAdsConfig;
		}

		private void InitializeEventHandlers()
		{
			Vungle.onInitializeEvent += OnInitialize;
			Vungle.onAdFinishedEvent += OnAdFinished;
			Vungle.onAdStartedEvent += OnAdStarted;
		}

		private void OnAdStarted(string placementID)
		{
			// isPlaying becomes true only when the SDK reports that the ad started, not when
			// playAd is called.
			isPlaying = true;
		}

		private void OnInitialize()
		{
			isInitialized = true;
			StartCoroutine(RefreshNextAdCoroutine());
		}

		private IEnumerator RefreshNextAdCoroutine()
		{
			// The config is fetched again after the one-second delay.
			yield return new WaitForSeconds(1.0f);

			var config = GetConfig();

			RefreshAd(config.GetRewardedPlacementID());
			RefreshAd(config.GetInterstitialPlacementID());
			RefreshAd(config.GetDeathInterstitialPlacementID());
			RefreshAd(config.GetCurrencyAdPlacementID());
		}

		private void RefreshAd(string placementId)
		{
			// A load is requested only for a placement with no available ad, so repeated refreshes
			// do not request an ad that is already loaded.
			if (!Vungle.isAdvertAvailable(placementId))
				Vungle.loadAd(placementId);
		}

		private void OnAdFinished(string placementId, AdFinishedEventArgs result)
		{
			// Any view that is not completed, including an early close, is reported as Failed;
			// this service never reports Skipped.
			if (result.IsCompletedView)
			{
				DispatchOnAdFinish(H.Common.Ads.AdsResult.Finished);
			}
			else
			{
				DispatchOnAdFinish(H.Common.Ads.AdsResult.Failed);
			}

			isPlaying = false;

			// The refresh reloads the placement that was just used and checks the other three as
			// well.
			StartCoroutine(RefreshNextAdCoroutine());
		}

		private void DispatchOnAdFinish(H.Common.Ads.AdsResult result)
		{
			if (onAdFinish != null)
				onAdFinish(result, AdsProvider);
		}

		private void StartRewardedVideo()
		{
			Vungle.playAd(GetConfig().GetRewardedPlacementID());
		}

		private void StartInterstitialVideo()
		{
			Vungle.playAd(GetConfig().GetInterstitialPlacementID());
		}

		private void StartDeathInterstitialVideo()
		{
			Vungle.playAd(GetConfig().GetDeathInterstitialPlacementID());
		}

		private void StartCurrencyAd()
		{
			Vungle.playAd(GetConfig().GetCurrencyAdPlacementID());
		}

		#region pause/resume

		/// <summary>
		/// Unity calls this on pause and on resume, and each change is passed on to the SDK.
		/// </summary>
		private void OnApplicationPause(bool pauseStatus)
		{
			if (pauseStatus)
			{
				Vungle.onPause();
			}
			else
			{
				Vungle.onResume();
			}
		}

		#endregion

	}
}
