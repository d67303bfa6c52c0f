/*
 * Wraps the Google Mobile Ads SDK as an IAdsService with two interstitial placements (death and
 * restart) and one rewarded video that both rewarded ad types share. Setup is lazy: Start,
 * IsAdReady or ShowAd runs InitAdsService once, which starts the SDK, hooks the rewarded events
 * and begins loading all three ads. SDK callbacks set isPlaying and queue coroutines on the
 * main-thread dispatcher. Those coroutines reload the placement that closed and report the result
 * and provider name through OnAdFinish.
 */
using System.Collections;
using GoogleMobileAds.Api;
using H.Common.Ads;
using H.Framework.Ads;
using H.Framework.Ads.AdMob;
using UnityEngine;
using UnityEngine.Events;

public class AdMobAdsService : MonoBehaviour, IAdsService
{
	public const string ADMOB_ADS_PROVIDER = "admob_ads";
	
	private InterstitialAd interstitialAd;
	private InterstitialAd deathAd;
	private RewardBasedVideoAd rewardedAd;
	
	private bool isPlaying;
	private bool isInitialized;
	/// <summary>
	/// Set once a reward is granted, so the close event that follows does not report a second,
	/// failed result; reset whenever a rewarded ad opens.
	/// </summary>
	private bool adFinished;

	
	/// <summary>
	/// Called once for each closed ad, from a coroutine on the main thread, with the result and
	/// this provider's name.
	/// </summary>
	public UnityAction<AdsResult, string> OnAdFinish { get; set; }

	private static AdMobAdsConfig AdMobConfig => H.Framework.CalsaLio.Config.GetConfig<AdsConfig>().AdMobAdsConfig;

	public string AdsProvider => ADMOB_ADS_PROVIDER;

	public bool IsPlayingAd => isPlaying;
	
	public bool IsAdReady(AdType type)
	{
		// Asking for readiness also initializes, so callers need not wait for Start. The loads
		// started there finish later, so the first answer can be false.
		TryInitialize();
		return AdReady(type);
	}
	
	private void TryInitialize()
	{
		if (!isInitialized)
		{
			InitAdsService();
		}
	}

	public void ShowAd(AdType type)
	{
		// When the placement is not loaded nothing is shown and OnAdFinish is never called.
		if (!IsAdReady(type))
		{
			return;
		}
		switch (type)
		{
			case AdType.Death:
				deathAd.Show();
				break;
			case AdType.Restart:
				interstitialAd.Show();
				break;
			case AdType.Rewarded:
				rewardedAd.Show();
				break;
			// Currency and Rewarded both use the single rewarded video.
			case AdType.Currency:
				rewardedAd.Show();
				break;
		}
	}

	private void Start()
	{
		TryInitialize();
	}

	private void InitAdsService()
	{
		AdMobAdsConfig config = AdMobConfig;

		MobileAds.Initialize(config.AppId);

		// The rewarded ad is one shared SDK instance, so its handlers are attached only here, once
		// per initialization.
		rewardedAd = RewardBasedVideoAd.Instance;
		rewardedAd.OnAdClosed += OnRewardedAdClosed;
		rewardedAd.OnAdOpening += OnRewardedAdOpening;
		rewardedAd.OnAdRewarded += OnRewardedAdRewarded;

		// The out parameters let the same helpers later replace these fields with fresh ads.
		RequestInterstitialAd(out interstitialAd, config.InterstitialAdId);
		RequestDeathAd(out deathAd, config.DeathAdId);
		RequestRewardedAd(config.RewardedAdId);

		isInitialized = true;
	}

	private void RequestInterstitialAd(out InterstitialAd ad, string unitID)
	{
		ad = new InterstitialAd(unitID);
		ad.OnAdClosed += OnInterstitialAdClosed;
		ad.OnAdOpening += OnInterstitalAdOpening;

		RequestInterstitial(ref ad);
	}

	private void RequestDeathAd(out InterstitialAd ad, string unitID)
	{
		ad = new InterstitialAd(unitID);
		ad.OnAdClosed += OnDeathAdClosed;
		ad.OnAdOpening += OnDeathAdOpening;

		RequestInterstitial(ref ad);
	}

	private static void RequestInterstitial(ref InterstitialAd ad)
	{
		AdRequest request = new AdRequest.Builder().Build();
		ad.LoadAd(request);
	}

	private void RequestRewardedAd(string adID)
	{
		AdRequest request = new AdRequest.Builder().Build();
		// The rewarded ad gets its unit id at load time, not at construction.
		rewardedAd.LoadAd(request, adID);
	}

	private void OnRewardedAdOpening(object sender, System.EventArgs e)
	{
		isPlaying = true;
		adFinished = false;
	}

	private void OnRewardedAdClosed(object sender, System.EventArgs e)
	{
		if (adFinished)
		{
			return;
		}
		// Closing without a prior reward reports Failed.
		UnityMainThreadDispatcher.Instance().Enqueue(FinishRewardedAd(AdsResult.Failed));
	}

	private void OnRewardedAdRewarded(object sender, Reward e)
	{
		// Reward followed by close gives one Finished, because the flag set next makes the close
		// handler return early. A close with no reward gives one Failed.
		UnityMainThreadDispatcher.Instance().Enqueue(FinishRewardedAd(AdsResult.Finished));
		adFinished = true;
	}

	private IEnumerator FinishRewardedAd(AdsResult result)
	{
		isPlaying = false;
		// The next rewarded video is requested before callers hear the result.
		RequestRewardedAd(AdMobConfig.RewardedAdId);
		
		OnAdFinish?.Invoke(result, AdsProvider);
		yield return null;
	}

	private void OnInterstitalAdOpening(object sender, System.EventArgs e)
	{
		isPlaying = true;
		// The handler detaches itself; the replacement ad built after close gets its own
		// subscription.
		interstitialAd.OnAdOpening -= OnInterstitalAdOpening;
	}

	private void OnDeathAdOpening(object sender, System.EventArgs e)
	{
		isPlaying = true;
		deathAd.OnAdOpening -= OnDeathAdOpening;
	}

	private void OnInterstitialAdClosed(object sender, System.EventArgs e)
	{
		UnityMainThreadDispatcher.Instance().Enqueue(OnNonRewardedAdClosed(interstitialAd, AdMobConfig.InterstitialAdId));
	}

	private void OnDeathAdClosed(object sender, System.EventArgs e)
	{
		UnityMainThreadDispatcher.Instance().Enqueue(OnNonRewardedAdClosed(deathAd, AdMobConfig.DeathAdId));
	}

	private IEnumerator OnNonRewardedAdClosed(InterstitialAd adPlacement, string adPlacemenId)
	{
		isPlaying = false;
		// Compares by reference with the current death ad; any other ad is treated as the restart
		// interstitial.
		if (adPlacement == deathAd)
		{
			adPlacement.OnAdClosed -= OnDeathAdClosed;
			// A new ad object is built and loaded in place of the one just shown.
			RequestDeathAd(out deathAd, adPlacemenId);
		}
		else
		{
			adPlacement.OnAdClosed -= OnInterstitialAdClosed;
			RequestInterstitialAd(out interstitialAd, adPlacemenId);
		}
		
		// Non-rewarded ads always report Finished, whether watched through or not.
		OnAdFinish?.Invoke(AdsResult.Finished, AdsProvider);
		yield return null;
	}

	private bool AdReady(AdType type)
	{
		switch (type)
		{
			case AdType.Death:
				return deathAd.IsLoaded();
			case AdType.Restart:
				return interstitialAd.IsLoaded();
			case AdType.Rewarded:
				return rewardedAd.IsLoaded();
			case AdType.Currency:
				return rewardedAd.IsLoaded();
		}

		return false;
	}
}
