/*
 * Adapts the Audience Network SDK to IAdsService for four slots: death and restart as
 * interstitials, and rewarded (continue) and currency as rewarded videos. Initialization is lazy
 * and happens once; Start, IsAdReady and ShowAd all call TryInitialize, which creates one ad per
 * slot from the AdsConfig placements and starts loading each one. SDK load callbacks set a
 * per-slot loaded flag that IsAdReady reports. When an ad closes, its handler clears the playing
 * and loaded flags, raises OnAdFinish, disposes the ad and prepares a fresh one so the slot loads
 * again.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using AdType = H.Common.Ads.AdType;

namespace H.Framework.Ads
{
	using FBAudience;

	public class FBAudienceService : MonoBehaviour, IAdsService
	{
		/// <summary>
		/// Every OnAdFinish callback from this service carries this value through AdsProvider.
		/// </summary>
		public const string FBAUDIENCE_PROVIDER = "fb_audience_ads";

		private bool isPlayingAd;
		private bool isReady;
		private bool isInitialized;

		private AudienceNetwork.InterstitialAd deathAd;
		private AudienceNetwork.InterstitialAd restartAd;

		private AudienceNetwork.RewardedVideoAd continueAd;
		private AudienceNetwork.RewardedVideoAd currencyAd;

		private bool deathLoaded;
		private bool restartLoaded;
		private bool continueLoaded;
		private bool currencyLoaded;
		/// <summary>
		/// The completion callback of both rewarded slots sets this flag; the close handlers read
		/// it to choose Finished or Skipped and then reset it.
		/// </summary>
		private bool videoCompleted;

		public UnityAction<H.Common.Ads.AdsResult, string> OnAdFinish { get; set; }

		public string AdsProvider
		{
			get { return FBAUDIENCE_PROVIDER; }
		}

		public bool IsPlayingAd
		{
			get { return isPlayingAd; }
		}

		/// <summary>
		/// The config is looked up on every access; the close handlers use it when they prepare a
		/// replacement ad.
		/// </summary>
		private FBAudienceConfig config { get { return CalsaLio.Config.GetConfig<AdsConfig>().FbAudienceConfig; } }

		public bool IsAdReady(AdType type)
		{
			return IsPlacementReady(type);
		}

		/// <summary>
		/// Unknown types report false, so ShowAd returns early for them.
		/// </summary>
		private bool IsPlacementReady(AdType type)
		{
			TryInitialize();

			switch (type)
			{
				case AdType.Death:
					return deathLoaded;
				case AdType.Restart:
					return restartLoaded;
				case AdType.Rewarded:
					return continueLoaded;
				case AdType.Currency:
					return currencyLoaded;
				default:
					return false;
			}
		}

		private void TryInitialize()
		{
			if (isInitialized) return;

			InitAdsService();
		}
		
		public void ShowAd(AdType type)
		{
			TryInitialize();

			// If the slot has not loaded yet, ShowAd returns without calling OnAdFinish.
			if (!IsAdReady(type)) return;

			switch (type)
			{
				case AdType.Death:
					isPlayingAd = StartAd(deathAd);
					break;
				case AdType.Restart:
					isPlayingAd = StartAd(restartAd);
					break;
				case AdType.Rewarded:
					isPlayingAd = StartAd(continueAd);
					break;
				case AdType.Currency:
					isPlayingAd = StartAd(currencyAd);
					break;
				default:
					throw new ArgumentOutOfRangeException("type", type, null);
			}

			// A false result from Show is reported at once as Failed. A true result is reported
			// later, by the slot's close handler.
			if (!isPlayingAd && OnAdFinish != null)
				OnAdFinish(H.Common.Ads.AdsResult.Failed, AdsProvider);
		}

		private bool StartAd(AudienceNetwork.RewardedVideoAd rewardedVideo)
		{
			return rewardedVideo.Show();
		}

		private bool StartAd(AudienceNetwork.InterstitialAd interstitialAd)
		{
			return interstitialAd.Show();
		}

		/// <summary>
		/// An interstitial gives no completion signal here, so closing a death or restart ad is
		/// reported as Finished.
		/// </summary>
		private void DeathAdFinished()
		{
			isPlayingAd = false;
			deathLoaded = false;
			if (OnAdFinish != null)
				OnAdFinish(H.Common.Ads.AdsResult.Finished, AdsProvider);

			// The used ad is disposed and replaced with a new instance that is already loading;
			// deathLoaded stays false until DeathDidLoad fires for the new one.
			deathAd.Dispose();
			deathAd = PrepareDeathAd(config.DeathPlacement);
		}

		private void RestartAdFinished()
		{
			isPlayingAd = false;
			restartLoaded = false;
			if (OnAdFinish != null)
				OnAdFinish(H.Common.Ads.AdsResult.Finished, AdsProvider);

			restartAd.Dispose();
			restartAd = PrepareRestartAd(config.RestartPlacement);
		}

		private void ContinueAdFinished()
		{
			isPlayingAd = false;
			continueLoaded = false;
			if (OnAdFinish != null)
				OnAdFinish(videoCompleted ? H.Common.Ads.AdsResult.Finished : H.Common.Ads.AdsResult.Skipped, AdsProvider);

			// This is reset before the next ad so an earlier completion does not carry over to it.
			videoCompleted = false;
			continueAd.Dispose();
			continueAd = PrepareContiuneAd(config.ContinuePlacement);
		}

		private void CurrencyAdFinished()
		{
			isPlayingAd = false;
			currencyLoaded = false;
			if (OnAdFinish != null)
				OnAdFinish(videoCompleted ? H.Common.Ads.AdsResult.Finished : H.Common.Ads.AdsResult.Skipped, AdsProvider);

			videoCompleted = false;
			currencyAd.Dispose();
			currencyAd = PrepareCurrencyAd(config.CurrencyPlacement);
		}

		private void Start()
		{
			TryInitialize();
		}

		/// <summary>
		/// All four ads are built in one pass, and isInitialized is set only after every Prepare
		/// call has returned.
		/// </summary>
		private void InitAdsService()
		{
			var audienceConfig = CalsaLio.Config.GetConfig<AdsConfig>().FbAudienceConfig;

			deathAd = PrepareDeathAd(audienceConfig.DeathPlacement);
			restartAd = PrepareRestartAd(audienceConfig.RestartPlacement);
			continueAd = PrepareContiuneAd(audienceConfig.ContinuePlacement);
			currencyAd = PrepareCurrencyAd(audienceConfig.CurrencyPlacement);

			isInitialized = true;
		}

		private AudienceNetwork.InterstitialAd PrepareDeathAd(string placement)
		{
			var interstitial = PrepareInterstital(placement);
			interstitial.InterstitialAdDidLoad = delegate (){ DeathDidLoad(); };
			interstitial.InterstitialAdDidClose = delegate () { DeathAdFinished(); };
			return interstitial;
		}

		private AudienceNetwork.InterstitialAd PrepareRestartAd(string placement)
		{
			var interstitial = PrepareInterstital(placement);
			interstitial.InterstitialAdDidLoad = delegate () { RestartDidLoad(); };
			interstitial.InterstitialAdDidClose = delegate () { RestartAdFinished(); };
			return interstitial;
		}

		/// <summary>
		/// Shared setup for both interstitial slots: create the ad, register it with this
		/// GameObject and start loading. The caller attaches the load and close delegates
		/// afterwards.
		/// </summary>
		private AudienceNetwork.InterstitialAd PrepareInterstital(string placement)
		{
			var interstitial = new AudienceNetwork.InterstitialAd(placement); 
			
			interstitial.Register(gameObject);

			interstitial.LoadAd();

			return interstitial;
		}
		
		private AudienceNetwork.RewardedVideoAd PrepareRewardedVideo(string placement)
		{
			var rewarded = new AudienceNetwork.RewardedVideoAd(placement);

			rewarded.Register(gameObject);
			// Both rewarded slots share this completion handler and the single videoCompleted
			// flag.
			rewarded.RewardedVideoAdComplete = delegate () { videoCompleted = true; };
	
			rewarded.LoadAd();

			return rewarded;
		}

		private AudienceNetwork.RewardedVideoAd PrepareContiuneAd(string placement)
		{
			var rewarded = PrepareRewardedVideo(placement);

			rewarded.RewardedVideoAdDidLoad = delegate () { ContinueDidLoad(); };
			rewarded.RewardedVideoAdDidClose = delegate () { ContinueAdFinished(); };

			return rewarded;
		}

		private AudienceNetwork.RewardedVideoAd PrepareCurrencyAd(string placement)
		{
			var rewarded = PrepareRewardedVideo(placement);

			rewarded.RewardedVideoAdDidLoad = delegate () { CurrencyDidLoad(); };
			rewarded.RewardedVideoAdDidClose = delegate () { CurrencyAdFinished(); };

			return rewarded;
		}

		/// <summary>
		/// Load callbacks only set flags; the matching *AdFinished handler clears them.
		/// </summary>
		private void DeathDidLoad()
		{
			deathLoaded = true;
		}

		private void RestartDidLoad()
		{
			restartLoaded = true;
		}

		private void ContinueDidLoad()
		{
			continueLoaded = true;
		}

		private void CurrencyDidLoad()
		{
			currencyLoaded = true;
		}
	}
}
