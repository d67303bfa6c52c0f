/*
 * Polls Firebase Remote Config from a coroutine while the component is enabled, and pushes fetched
 * values into AbstractConfig assets. FetchCor starts a fetch every fetchDelay seconds, and each
 * completed fetch activates the fetched values and reports the result through OnConfigFetched.
 * Callers then hand configs to ApplyRemoteConfig. ApplyTimer restarts the loop with a new period;
 * until it is called, fetchDelay stays 0.
 */
namespace H.Framework.Config
{
    using Firebase.RemoteConfig;
    using System;
    using System.Collections;
    using System.Threading.Tasks;
    using UnityEngine;
    using UnityEngine.Events;

    public class FirebaseRemoteConfigService : MonoBehaviour, IRemoteConfigService
    {
        private UnityAction<bool> onConfigFetched;
        private int fetchDelay;
        public UnityAction<bool> OnConfigFetched
        {
            get
            {
                return onConfigFetched;
            }
            set
            {
                onConfigFetched = value;
            }
        }

        private void OnEnable()
        {
            StartCoroutine(FetchCor());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// StopAllCoroutines ends the running loop first, so only one FetchCor runs at a time.
        /// While disabled, the new delay is only stored, and OnEnable later starts the loop with
        /// it.
        /// </summary>
        public void ApplyTimer(int fetchDelay)
        {
            StopAllCoroutines();
            this.fetchDelay = fetchDelay;
            if (enabled)
            {
                StartCoroutine(FetchCor());
            }
        }

        public void ApplyRemoteConfig(AbstractConfig config)
        {
            if (config == null)
            {
                return;
            }

            var cfg = FirebaseRemoteConfig.GetValue(config.ConfigID, null);

            // StaticValue means the key has neither a fetched nor a default value, so the config
            // keeps its own data. Only an ArgumentException from ApplyConfig is caught and logged;
            // any other exception propagates.
            if (cfg.Source != ValueSource.StaticValue)
            {
                try
                {
                    config.ApplyConfig(cfg.StringValue);
                }
                catch (ArgumentException ex)
                {
                    Debug.LogWarning(ex.Message);
                }
            }

            // The timestamp and the callback run even when no value was applied or parsing failed.
            config.remoteRefreshTimestamp = Time.realtimeSinceStartup;

            if (config.OnRemoteConfigUpdate != null)
            {
                config.OnRemoteConfigUpdate(config);
            }
        }

        private IEnumerator FetchCor()
        {
            while (true)
            {
                // The cache expiration equals the polling period. For fetchDelay 1200 it is 1200 *
                // 10,000,000 = 12,000,000,000 ticks, which is 20 minutes.
                System.TimeSpan cacheExpiration = new System.TimeSpan(fetchDelay * TimeSpan.TicksPerSecond);
                // The continuation is scheduled on the captured synchronization context, so
                // OnRemoteConfigFetchCompleted and its listeners run on Unity's main thread.
                FirebaseRemoteConfig.FetchAsync(cacheExpiration).ContinueWith(OnRemoteConfigFetchCompleted, TaskScheduler.FromCurrentSynchronizationContext());
                yield return new WaitForSeconds(fetchDelay);
            }
        }

        private void OnRemoteConfigFetchCompleted(Task task)
        {
            // Runs whether the fetch succeeded or failed, since the task result is never
            // inspected; listeners receive the bool from ActivateFetched.
            var state = FirebaseRemoteConfig.ActivateFetched();

            if(onConfigFetched != null)
            {
                onConfigFetched(state);
            }
        }
    }
}
