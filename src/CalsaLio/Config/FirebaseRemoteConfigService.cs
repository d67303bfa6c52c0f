/*
 * Pulls remote config values from Firebase every 300 seconds and writes them onto configs marked
 * IsRemote. Init starts the endless fetch coroutine. Each completed fetch activates the new values
 * and, if activation took place, raises OnChanged and stores the local time of that fetch.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading.Tasks;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using RemoteConfig = global::Firebase.RemoteConfig;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Config
{
    [UsedImplicitly]
    public class FirebaseRemoteConfigService : IRemoteConfigService
    {
        public UnityAction OnChanged { get; set; }
        public static string LastFetchTime
        {
            get
            {
                return lastFetchTime;
            }
            private set
            {
                lastFetchTime.Value = value;
            }
        }

        private const float FETCH_DELAY = 300.0f;

        private static readonly StringPP lastFetchTime = new StringPP("CalsaLio.Config.lastFetchTime", string.Empty);

        public void Init()
        {
            CoroutineManager.StartCoroutine(FetchCor());
        }

        public void TryApplyRemote(AbstractConfig config)
        {
            if (config == null || !config.IsRemote)
            {
                return;
            }

            RemoteConfig.ConfigValue configValue = RemoteConfig.FirebaseRemoteConfig.GetValue(config.ConfigID, null);
            // StaticValue means Firebase has neither a fetched nor a default value for this ID, so
            // the local asset keeps its own fields.
            if (configValue.Source != RemoteConfig.ValueSource.StaticValue)
            {
                try
                {
                    config.ApplyJson(configValue.StringValue);
                }
                catch (ArgumentException e)
                {
                    Debug.LogWarning(e.Message);
                }
            }
        }

        private IEnumerator FetchCor()
        {
            while (true)
            {
                // ContinueWith runs OnFetched on the main thread when the task ends, whether it
                // succeeded or failed, and the loop does not wait for it before the next delay.
                RemoteConfig.FirebaseRemoteConfig.FetchAsync().ContinueWith(OnFetched, TaskScheduler.FromCurrentSynchronizationContext());

                yield return new WaitForSeconds(FETCH_DELAY);
            }
        }

        private void OnFetched(Task task)
        {
            Debug.Log("[Config] Remote configs fetched.");

            // ActivateFetched is true only when fetched values that were not yet active get
            // activated, so an unchanged or failed fetch raises nothing.
            if (RemoteConfig.FirebaseRemoteConfig.ActivateFetched())
            {
                OnChanged.Dispatch();
                LastFetchTime = DateTime.Now.ToString(CultureInfo.CurrentCulture);
            }
        }
    }
}
