/*
 * Chooses which ad network serves each request, following a waterfall order of provider names from
 * config. One component per listed provider is built on a persistent "AdsService" GameObject, and
 * a queue holds those services in waterfall order. Each show refills the queue, then dequeues
 * until a service is ready for the ad type. The chosen service's OnAdFinish carries the caller's
 * callback, end-of-ad analytics and a cleanup step. A remote config update rebuilds the services
 * and resets the queue when it holds one that was dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using H.Common;
using H.Common.Ads;
using H.Common.Analytics;
using H.Framework.Config;
using H.Framework.Ads;
using H.Framework.Ads.AdMob;
using H.Framework.Interstitial;
using H.Framework.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace H.Framework.Ads
{
	public class AdsModule : MonoBehaviour
	{
		/// <summary>
		/// Built in a fixed provider order (Vungle, Unity, AdMob, Facebook), not in waterfall
		/// order; the waterfall order lives in adsQueue.
		/// </summary>
		private List<IAdsService> adsServices;
		private readonly Queue<IAdsService> adsQueue = new Queue<IAdsService>();
		private GameObject adsServiceObject;

		private List<IAdsService> AdsServices
		{
			get
			{
				// Builds the services on first access if Awake has not run yet.
				if (adsServices == null)
				{
					InitAdsService();
				}

				return adsServices;
			}
		}

		public bool IsAdReady(AdType type)
		{
			return IsServiceReady(type);
		}

		private bool IsServiceReady(AdType type)
		{
			// True when any built service has this type loaded; querying the AdMob service also
			// initializes it.
			foreach (IAdsService adService in adsServices)
			{
				if (adService.IsAdReady(type))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// True as soon as any service reports that it is playing.
		/// </summary>
		public bool IsPlayingAds
		{
			get
			{
				foreach (IAdsService adsService in adsServices)
				{
					if (adsService.IsPlayingAd)
					{
						return adsService.IsPlayingAd;
					}
				}

				return false;
			}
		}

		private AdsWaterfallConfig WaterfallConfig => CalsaLio.Config.GetConfig<AdsConfig>().WaterfallConfig;

		private void Awake()
		{
			InitAdsService();
		}

		private void Start()
		{
			AdsWaterfallConfig adsWaterfallConfig = CalsaLio.Config.GetConfig<AdsWaterfallConfig>();
			adsWaterfallConfig.OnRemoteConfigUpdate += OnWaterfallUpdate;
		}

		private void OnWaterfallUpdate(AbstractConfig abstractConfig)
		{
			AdsWaterfallConfig config = abstractConfig as AdsWaterfallConfig;
			
			if (adsServiceObject != null)
			{
				// The existing object is reused, and AddService keeps components already on it. A
				// provider removed from the order keeps its component but leaves the list.
				BuildServices(config, adsServiceObject);
			}
			else
			{
				InitAdsService();
			}
			
			ClearQueueOfDisabledServices();
		}

		private void ClearQueueOfDisabledServices()
		{
			foreach (IAdsService service in adsQueue)
			{
				if (AdsServices.Contains(service))
				{
					continue;
				}

				// One queued service missing from the rebuilt list empties the whole queue. The
				// loop must stop right after Clear, because enumerating a Queue that was changed
				// throws.
				adsQueue.Clear();
				break;
			}
			
			// Refills the queue in the current waterfall order.
			EnqueueServices();
		}

		private void InitAdsService()
		{
			adsServiceObject = new GameObject("AdsService");
			adsServiceObject.AddComponent<DontDestroyOnLoad>();

			BuildServices(WaterfallConfig, adsServiceObject);
			EnqueueServices();
		}

		private void BuildServices(AdsWaterfallConfig config, GameObject go)
		{
			adsServices = new List<IAdsService>();

			// Provider names are matched as fixed strings against the configured order.
			if (config.AdsServicesOrder.Contains("vungle_ads"))
			{
				adsServices.Add(AddService<VungleAdsService>(go));
			}

			if (config.AdsServicesOrder.Contains("unity_ads"))
			{
				adsServices.Add(AddService<UnityAdsService>(go));
			}

			if (config.AdsServicesOrder.Contains(AdMobAdsService.ADMOB_ADS_PROVIDER))
			{
				adsServices.Add(AddService<AdMobAdsService>(go));
			}

			if (config.AdsServicesOrder.Contains("fb_audience_ads"))
			{
				adsServices.Add(AddService<FBAudienceService>(go));
			}

		}

		/// <summary>
		/// Returns the existing component when there is one, so each provider has at most one
		/// component on the object.
		/// </summary>
		private IAdsService AddService<T>(GameObject go) where T : Component, IAdsService
		{
			T service = go.GetComponent<T>();
			return service != null ? service : go.AddComponent<T>();
		}

		private void EnqueueServices()
		{
			foreach (string serviceInOrder in WaterfallConfig.AdsServicesOrder)
			{
				// Yields null for a name in the order that has no built service;
				// IsServiceAvailableForAdding filters that out.
				IAdsService serviceToAdd = AdsServices.Find(x => x.AdsProvider == serviceInOrder);
				
				if (IsServiceAvailableForAdding(serviceToAdd))
				{
					adsQueue.Enqueue(serviceToAdd);
				}
			}
		}

		private bool IsServiceAvailableForAdding(IAdsService serviceToAdd)
		{
			// Skips services already queued, so a repeated name in the order adds the service only
			// once.
			return serviceToAdd != null && !adsQueue.Contains(serviceToAdd);
		}

		public bool ShowContinueVideo(UnityAction<AdsResult, string> resultCallback)
		{
			return ShowAd(AdType.Rewarded, resultCallback, LogContinueAdStarted, LogContinueAdEnded);
		}

		private static void LogContinueAdStarted(string adsProvider)
		{
			LogAdStartedEvent(adsProvider, AnalyticsConst.VALUE_CONTINUE);
		}

		private static void LogContinueAdEnded(AdsResult adResult, string adsProvider)
		{
			LogAdEnded(adsProvider, AnalyticsConst.VALUE_CONTINUE);
		}


		public bool ShowCurrencyAd(UnityAction<AdsResult, string> resultCallback)
		{
			return ShowAd(AdType.Currency, resultCallback, LogRewardedStarted, LogRewardedAdEnded);
		}

		private static void LogRewardedStarted(string adsProvider)
		{
			LogAdStartedEvent(adsProvider, AnalyticsConst.VALUE_REWARDED);
		}

		private void LogRewardedAdEnded(AdsResult adResult, string adsProvider)
		{
			// Unlike other placements, currency ends log the configured CurrencyAdValue instead of
			// 1, and only when that config exists. The result is ignored.
			InterstitialConfig config = CalsaLio.Config.GetConfig<InterstitialConfig>();
			if (config != null)
			{
				int adValue = config.CurrencyAdValue;

				HCommon.Analytics.LogCustomEvent(new CustomEventData("video_finished",
					AnalyticsConst.VALUE_MONETIZATION,
					AnalyticsConst.VALUE_REWARDED,
					adsProvider,
					new Dictionary<string, object>
					{
						{AnalyticsConst.PARAM_VALUE, adValue}
					},
					AnalyticsTarget.All));
			}
		}

		internal bool ShowRestartInterstitialVideo(UnityAction<AdsResult, string> resultCallback)
		{
			return ShowAd(AdType.Restart, resultCallback, LogRestartAdStarted, LogRestartAdEnded);
		}

		private void LogRestartAdStarted(string adsProivder)
		{
			LogAdStartedEvent(adsProivder, AnalyticsConst.VALUE_RESTART);
		}

		private void LogRestartAdEnded(AdsResult adsResult, string adsProivder)
		{
			LogAdEnded(adsProivder, AnalyticsConst.VALUE_RESTART);
		}

		internal bool ShowDeathInterstitialVideo(UnityAction<AdsResult, string> resultCallback)
		{
			return ShowAd(AdType.Death, resultCallback, LogDeathAdStarted, LogDeathAdEnded);
		}

		private void LogDeathAdStarted(string adsProvider)
		{
			LogAdStartedEvent(adsProvider, AnalyticsConst.VALUE_DEATH);
		}

		private void LogDeathAdEnded(AdsResult adsResult, string adsProvider)
		{
			LogAdEnded(adsProvider, AnalyticsConst.VALUE_DEATH);
		}
	
		private bool ShowAd(AdType type, 
			UnityAction<AdsResult, string> resultCallback,
			UnityAction<string> adStartAnalytics,
			UnityAction<AdsResult, string> adEndAnalytics)
		{
			IAdsService adService = GetAdsService(type);
			if (adService == null)
			{
				return false;
			}

			// Clearing first drops handlers left from an earlier show on this service. The three
			// added next run in order: caller, analytics, cleanup.
			adService.OnAdFinish = null;
			adService.OnAdFinish += resultCallback;
			adService.OnAdFinish += adEndAnalytics;
			adService.OnAdFinish += ClearAdCallbacks;
		 
			string adsProvider = adService.AdsProvider;
			// The start event is logged before ShowAd is called.
			adStartAnalytics.Invoke(adsProvider);
			
			adService.ShowAd(type);
			// True means a ready service was found and asked to show, not that the ad finished.
			return true;
		}

		private static void LogAdStartedEvent(string adsProvider, string adsPlacement)
		{
			HCommon.Analytics.LogCustomEvent(
				new CustomEventData("video_started",
					AnalyticsConst.VALUE_MONETIZATION,
					adsPlacement,
					adsProvider,
					new Dictionary<string, object>
					{
						{AnalyticsConst.PARAM_VALUE, 1}
					},
					AnalyticsTarget.All));
		}

		private static void LogAdEnded(string adsProvider, string adsPlacement)
		{
			HCommon.Analytics.LogCustomEvent(new CustomEventData("video_finished",
				AnalyticsConst.VALUE_MONETIZATION,
				adsPlacement,
				adsProvider,
				new Dictionary<string, object>
				{
					{AnalyticsConst.PARAM_VALUE, 1}
				},
				AnalyticsTarget.All));
		}

		private IAdsService GetAdsService(AdType type)
		{
			// Refilling puts any service dequeued earlier at the back, so the order rotates.
			// Example with order A,B,C: the queue is A,B,C and A is ready, so A is returned and
			// B,C remain. On the next call A is appended, giving B,C,A.
			EnqueueServices();
			while (adsQueue.Count > 0)
			{
				IAdsService adsService = adsQueue.Dequeue();

				// Services that are not ready are dropped from the queue until the next refill.
				if (adsService.IsAdReady(type))
				{
					return adsService;
				}
			}

			// When nothing is ready the queue has been drained completely.
			return null;
		}

		private void ClearAdCallbacks(AdsResult adResult, string adsProvider)
		{
			StartCoroutine(ClearCallbacks());
		}

		private IEnumerator ClearCallbacks()
		{
			// Waits until the end of the frame, after the current OnAdFinish call returns. It then
			// clears the callbacks on every service, not only the one that finished.
			yield return new WaitForEndOfFrame();

			foreach (IAdsService service in AdsServices)
			{
				service.OnAdFinish = null;
			}
		}
	}
}
