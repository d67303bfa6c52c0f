/*
 * Implements IAdsService on the Unity Ads API, and only the rewarded slot is served. IsAdReady
 * returns false for death, restart and currency, and ShowAd does nothing for them. Initialization
 * is lazy: Start and IsAdReady call InitializeModule, which reads the game id from AdsConfig and
 * initializes Advertisement once. A rewarded show passes OnAdFinished as its result callback,
 * which clears the playing flag and forwards Failed, Skipped or Finished to OnAdFinish.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

namespace H.Framework.Ads
{
	public class UnityAdsService : MonoBehaviour, IAdsService
	{
		public const string UNITY_ADS_PROVIDER = "unity_ads";

		private UnityAction<H.Common.Ads.AdsResult, string> onAdFinish;
		private bool isPlaying;
		private bool isInitialized;

		public UnityAction<H.Common.Ads.AdsResult, string> OnAdFinish
		{
			get { return onAdFinish; }
			set { onAdFinish = value; }
		}

		public string AdsProvider
		{
			get { return UNITY_ADS_PROVIDER; }
		}

		public bool IsPlayingAd
		{
			get { return isPlaying; }
		}

		public bool IsAdReady(H.Common.Ads.AdType type)
		{
			// On an unsupported platform, or while an ad is already on screen, this reports not
			// ready before any initialization is attempted.
			if (!Advertisement.isSupported || Advertisement.isShowing)
			{
				return false;
			}

			InitializeModule();

			switch (type)
			{
				case H.Common.Ads.AdType.Death:
					return false;
				case H.Common.Ads.AdType.Restart:
					return false;
				case H.Common.Ads.AdType.Rewarded:
					// Readiness comes straight from the SDK; no loaded state is tracked locally.
					return Advertisement.IsReady();
				case H.Common.Ads.AdType.Currency:
					return false;
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}

		public void ShowAd(H.Common.Ads.AdType type)
		{
			if (!IsAdReady(type))
				return;

			switch (type)
			{
				case H.Common.Ads.AdType.Death:
					break;
				case H.Common.Ads.AdType.Restart:
					break;
				case H.Common.Ads.AdType.Rewarded:
					StartRewardedVideo();
					break;
				case H.Common.Ads.AdType.Currency:
					break;
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}

		private void Start()
		{
			InitializeModule();
		}

		private void InitializeModule()
		{
			if (isInitialized)
				return;

			string gameId = GetGameId();
			
			// isInitialized stays false when the id is missing or the platform is unsupported, so
			// later calls try again.
			if (string.IsNullOrEmpty(gameId) || !Advertisement.isSupported)
				return;

			// Passing Debug.isDebugBuild as the test-mode argument puts development builds in test
			// mode.
			Advertisement.Initialize(gameId, Debug.isDebugBuild);

			isInitialized = true;
		}

		private string GetGameId()
		{
			var config = CalsaLio.Config.GetConfig<AdsConfig>();
			// A missing config and an empty id both become string.Empty, which InitializeModule
			// treats as a reason to skip.
			if (config == null || string.IsNullOrEmpty(config.AdsGameId))
			{
				return string.Empty;
			}	

			return config.AdsGameId;
		}

		private IEnumerator TryShowRewardedVideo()
		{
			yield return null;

			while (!Advertisement.isInitialized)
			{
				InitializeModule();
				yield return null;
			}

			if (!Advertisement.isShowing && IsAdReady(H.Common.Ads.AdType.Rewarded))
				StartRewardedVideo();
		}

		private void StartRewardedVideo()
		{
			var showOptions = new ShowOptions();
			showOptions.resultCallback = OnAdFinished;

			// The flag is set before Show, so IsPlayingAd is already true while the ad runs;
			// OnAdFinished clears it.
			isPlaying = true;
			Advertisement.Show("rewardedVideo", showOptions);
		}

		private void OnAdFinished(ShowResult result)
		{
			isPlaying = false;

			switch (result)
			{
				case ShowResult.Failed:
					DispatchOnAdFinish(H.Common.Ads.AdsResult.Failed);
					break;
				case ShowResult.Skipped:
					DispatchOnAdFinish(H.Common.Ads.AdsResult.Skipped);
					break;
				case ShowResult.Finished:
					DispatchOnAdFinish(H.Common.Ads.AdsResult.Finished);
					break;
			}
		}

		private void DispatchOnAdFinish(H.Common.Ads.AdsResult result)
		{
			if (onAdFinish != null)
				onAdFinish(result, AdsProvider);
		}
	}
}
