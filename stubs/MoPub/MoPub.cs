// Stand-in for the MoPub Android SDK, written for this project from its callers; not MoPub's code.
// It answers as an ad network would, on the engine's frame loop: the SDK is ready a moment after it
// starts, a requested unit loads a second later, a shown interstitial is dismissed after 3 s, and a
// rewarded video reports its reward and closes after 5 s. Settings (environment variables, each a
// comma-separated list of unit ids, or "all"): CALSALIO_MOPUB_FAIL_LOAD (the unit fails to load),
// CALSALIO_MOPUB_FAIL_PLAY (the video fails to play), CALSALIO_MOPUB_CLOSE_EARLY (the player
// closes the video before its end: no reward). The consent given is kept in MoPub.json in the data
// folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class MoPubBase
{
    public enum RewardedNetwork
    {
        Unity,
        Facebook,
        AdColony,
        AdMob,
        Vungle
    }

    public struct SdkConfiguration
    {
        public string AdUnitId;
        public RewardedNetwork[] NetworksToInit;
    }
}

public static class MoPubManager
{
    public static event Action<string> OnSdkInitalizedEvent;
    public static event Action<string> OnInterstitialLoadedEvent;
    public static event Action<string, string> OnInterstitialFailedEvent;
    public static event Action<string> OnInterstitialShownEvent;
    public static event Action<string> OnInterstitialDismissedEvent;
    public static event Action<string> OnRewardedVideoLoadedEvent;
    public static event Action<string, string> OnRewardedVideoFailedEvent;
    public static event Action<string, string> OnRewardedVideoFailedToPlayEvent;
    public static event Action<string> OnRewardedVideoShownEvent;
    public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent;
    public static event Action<string> OnRewardedVideoClosedEvent;

    internal static void SdkInitialized(string adUnitId) => OnSdkInitalizedEvent?.Invoke(adUnitId);
    internal static void InterstitialLoaded(string id) => OnInterstitialLoadedEvent?.Invoke(id);
    internal static void InterstitialFailed(string id, string error) => OnInterstitialFailedEvent?.Invoke(id, error);
    internal static void InterstitialShown(string id) => OnInterstitialShownEvent?.Invoke(id);
    internal static void InterstitialDismissed(string id) => OnInterstitialDismissedEvent?.Invoke(id);
    internal static void RewardedVideoLoaded(string id) => OnRewardedVideoLoadedEvent?.Invoke(id);
    internal static void RewardedVideoFailed(string id, string error) => OnRewardedVideoFailedEvent?.Invoke(id, error);
    internal static void RewardedVideoFailedToPlay(string id, string error) => OnRewardedVideoFailedToPlayEvent?.Invoke(id, error);
    internal static void RewardedVideoShown(string id) => OnRewardedVideoShownEvent?.Invoke(id);
    internal static void RewardedVideoReceivedReward(string id, string label, float amount) => OnRewardedVideoReceivedRewardEvent?.Invoke(id, label, amount);
    internal static void RewardedVideoClosed(string id) => OnRewardedVideoClosedEvent?.Invoke(id);
}

public static class MoPubAndroid
{
    private const float LOAD_TIME = 1f;
    private const float INTERSTITIAL_TIME = 3f;
    private const float VIDEO_TIME = 5f;

    private static readonly HashSet<string> loaded = new HashSet<string>();
    private static readonly HashSet<string> loading = new HashSet<string>();

    public static bool IsSdkInitialized { get; private set; }

    public static void InitializeSdk(MoPubBase.SdkConfiguration configuration)
    {
        // The listed networks are not started and readiness comes after a fixed 0.1 s; MoPub
        // starts each listed mediated network during initialization.
        EngineLoop.Schedule(0.1f, () =>
        {
            IsSdkInitialized = true;
            MoPubManager.SdkInitialized(configuration.AdUnitId);
        });
    }

    /// <summary>
    /// This and the rewarded-video variant below do nothing here, so units load whether or not they
    /// were called; MoPub's plugin needs these calls for a unit before that unit is requested.
    /// </summary>
    public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds)
    {
    }

    public static void LoadRewardedVideoPluginsForAdUnits(string[] adUnitIds)
    {
    }

    public static bool HasRewardedVideo(string adUnitId)
    {
        return loaded.Contains(adUnitId);
    }

    public static void RequestInterstitialAd(string adUnitId)
    {
        Request(adUnitId, MoPubManager.InterstitialLoaded, MoPubManager.InterstitialFailed);
    }

    public static void RequestRewardedVideo(string adUnitId)
    {
        Request(adUnitId, MoPubManager.RewardedVideoLoaded, MoPubManager.RewardedVideoFailed);
    }

    private static void Request(string adUnitId, Action<string> onLoaded, Action<string, string> onFailed)
    {
        if (loaded.Contains(adUnitId) || !loading.Add(adUnitId))
        {
            return;
        }
        EngineLoop.Schedule(LOAD_TIME, () =>
        {
            loading.Remove(adUnitId);
            if (Applies("CALSALIO_MOPUB_FAIL_LOAD", adUnitId))
            {
                onFailed(adUnitId, "No fill");
                return;
            }
            loaded.Add(adUnitId);
            onLoaded(adUnitId);
        });
    }

    public static void ShowInterstitialAd(string adUnitId)
    {
        if (!loaded.Remove(adUnitId))
        {
            MoPubManager.InterstitialFailed(adUnitId, "Not loaded");
            return;
        }
        Debug.Log("[MoPub] Interstitial shown: " + adUnitId);
        MoPubManager.InterstitialShown(adUnitId);
        EngineLoop.Schedule(INTERSTITIAL_TIME, () => MoPubManager.InterstitialDismissed(adUnitId));
    }

    public static void ShowRewardedVideo(string adUnitId)
    {
        if (!loaded.Remove(adUnitId) || Applies("CALSALIO_MOPUB_FAIL_PLAY", adUnitId))
        {
            MoPubManager.RewardedVideoFailedToPlay(adUnitId, "Video could not play");
            return;
        }
        Debug.Log("[MoPub] Rewarded video shown: " + adUnitId);
        MoPubManager.RewardedVideoShown(adUnitId);
        bool closedEarly = Applies("CALSALIO_MOPUB_CLOSE_EARLY", adUnitId);
        EngineLoop.Schedule(closedEarly ? VIDEO_TIME / 2 : VIDEO_TIME, () =>
        {
            if (!closedEarly)
            {
                // The reward is always labelled "reward" with amount 1, whereas MoPub reports the
                // currency and amount configured for the unit.
                MoPubManager.RewardedVideoReceivedReward(adUnitId, "reward", 1f);
            }
            MoPubManager.RewardedVideoClosed(adUnitId);
        });
    }

    private static bool Applies(string setting, string adUnitId)
    {
        string value = Environment.GetEnvironmentVariable(setting) ?? string.Empty;
        return value.Split(',').Any(v => v.Trim() == "all" || v.Trim() == adUnitId);
    }

    public static class PartnerApi
    {
        public static void GrantConsent()
        {
            SetConsent(true);
        }

        public static void RevokeConsent()
        {
            SetConsent(false);
        }

        private static void SetConsent(bool consent)
        {
            Debug.Log("[MoPub] Consent " + (consent ? "granted" : "revoked"));
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "MoPub.json"), new JObject { ["consent"] = consent }.ToString());
        }
    }
}
