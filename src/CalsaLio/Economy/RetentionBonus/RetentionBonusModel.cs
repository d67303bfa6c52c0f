/*
 * Runs the timed retention bonus: one pending bonus whose claim deadline is stored in HPlayerPrefs
 * as an absolute timestamp, so the wait carries over between sessions. Init loads
 * RetentionBonusConfig and either picks the first bonus or resumes the countdown. A coroutine then
 * sends the remaining whole seconds through OnTimerUpdate each frame. CollectBonus applies the
 * bonus's strategy once the deadline has passed and at once picks the next bonus, which sets a new
 * deadline. The cached ID and claim duration let OnChangeConfig notice config edits and move the
 * deadline by the change in duration.
 */
using System;
using System.Collections;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.RetentionBonus.Data;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus
{
    [UsedImplicitly]
    public class RetentionBonusModel : IRetentionBonusModel
    {
        [Inject] private IConfigService config;
        [Inject] private IEconomyModel economy;

        // Keys
        private const string CACHED_BONUS_ID_KEY = "CalsaLio.Game.RetentionBonusId";
        /// <summary>
        /// Holds the claim duration of the current bonus, which OnChangeConfig needs in order to
        /// work out how far to move the deadline.
        /// </summary>
        private const string CACHED_BONUS_SECONDS_KEY = "CalsaLio.Game.RetentionBonusSecondsToCollect";
        /// <summary>
        /// Holds the deadline itself, not a remaining count, so time spent with the game closed
        /// still counts toward the wait.
        /// </summary>
        private const string COLLECTING_TIMESTAMP_KEY = "CalsaLio.Game.RetentionBonusCollectingTime";
        
        private RetentionBonusConfig retentionBonusConfig;
        
        private Coroutine timerCoroutine;

        // Public signals
        [Inject] public RetentionBonusTimerUpdateSignal OnTimerUpdate { get; private set; }
        [Inject] public RetentionBonusCollectedSignal OnCollect { get; private set; }
        [Inject] public RetentionBonusChangedSignal OnChangeBonus { get; private set; }
        
        // Seconds
        public int SecondsToCollect
        {
            get
            {
                var secondsToCollectTimestamp = HPlayerPrefs.GetLong(COLLECTING_TIMESTAMP_KEY, 0);
                // The remaining time is the stored deadline minus now, clamped at 0. Example: a
                // deadline 90 seconds ahead gives 90, and one 10 seconds past gives 0; a missing
                // key reads as 0 and so also gives 0.
                var secondsToCollect = (int)(secondsToCollectTimestamp - DateTime.Now.ToTimestamp());
                return secondsToCollect < 0 ? 0 : secondsToCollect;
            }
            private set
            {
                // The setter turns a relative wait into a deadline measured from now, then
                // restarts the countdown coroutine.
                DateTime claimingTime = DateTime.Now.AddSeconds(value);
                HPlayerPrefs.SetLong(COLLECTING_TIMESTAMP_KEY, claimingTime.ToTimestamp());

                StartTimer();
            }
        }

        // Cached for detecting config changes
        private static string CachedNextBonusId
        {
            get => HPlayerPrefs.GetString(CACHED_BONUS_ID_KEY, string.Empty);
            set => HPlayerPrefs.SetString(CACHED_BONUS_ID_KEY, value);
        }
        
        private static int CachedCollectSeconds
        {
            get => HPlayerPrefs.GetInt(CACHED_BONUS_SECONDS_KEY, 0);
            set => HPlayerPrefs.SetInt(CACHED_BONUS_SECONDS_KEY, value);
        }

        public void Init()
        {
            Debug.Log("[Retention Bonus] Initializing...");
            
            retentionBonusConfig = config.GetConfig<RetentionBonusConfig>();

            if (retentionBonusConfig != null)
            {
                // Subscribes to config edits so the pending bonus and its deadline can be updated
                // while the game runs.
                retentionBonusConfig.OnChanged += OnChangeConfig;
                
                // A bonus counts as set up only when both the ID key and the deadline key exist;
                // otherwise a new one is chosen, and if not, the saved deadline is resumed without
                // being reset.
                if (!HasNextBonusInitialized())
                {
                    InitializeNextBonus();
                }
                else
                {
                    StartTimer();
                }   
            }
        }

        private void OnChangeConfig(AbstractConfig newConfig)
        {
            var newBonus = GetNextBonusData();
            
            if (newBonus == null)
            {
                ResetNextBonus();
            }
            else if (newBonus.ID != CachedNextBonusId || newBonus.SecondsToClaim != CachedCollectSeconds)
            {
                // Here the ID or duration differs from the cached values. The deadline moves by
                // the change in duration, so time already waited still counts.
                CachedNextBonusId = newBonus.ID;
                // Example: cached 3600, new 1800, 1000 seconds left: 1000 + (1800 - 3600) = -800.
                // The deadline lands in the past, so the bonus is ready at once.
                SecondsToCollect += newBonus.SecondsToClaim - CachedCollectSeconds;
                // Updated only after the shift, because the line above needs the old cached value.
                CachedCollectSeconds = newBonus.SecondsToClaim;
            }

            // Dispatched even when nothing changed, or when the bonus is null, so listeners can
            // rebuild or hide their views.
            OnChangeBonus.Dispatch(newBonus);
        }

        private static bool HasNextBonusInitialized()
        {
            return HPlayerPrefs.HasKey(CACHED_BONUS_ID_KEY) && 
                   HPlayerPrefs.HasKey(COLLECTING_TIMESTAMP_KEY);
        }
        
        private static void ResetNextBonus()
        {
            HPlayerPrefs.DeleteKey(CACHED_BONUS_ID_KEY);
            HPlayerPrefs.DeleteKey(COLLECTING_TIMESTAMP_KEY);
        }
        
        private void InitializeNextBonus()
        {
            var nextBonusData = GetNextBonusData();
            if (nextBonusData == null)
            {
                ResetNextBonus();
            }
            else
            {
                CachedNextBonusId = nextBonusData.ID;
                // This setter also starts the timer; the cached ID and duration are written around
                // it so that a later config change has values to compare against.
                SecondsToCollect = nextBonusData.SecondsToClaim;
                CachedCollectSeconds = nextBonusData.SecondsToClaim;
            }
            
            // Listeners receive null when no bonus is left, and the button and timer hide
            // themselves.
            OnChangeBonus.Dispatch(nextBonusData);
        }

        /// <summary>
        /// Reads retentionBonusConfig directly, so it depends on Init having found the config.
        /// </summary>
        public IRetentionBonusData GetNextBonusData()
        {
            IRetentionBonusData bonusData = null;

            if (economy.HasCustomizationItems())
            {
                // The first item bonus in list order whose item is still locked wins; once it is
                // collected its item unlocks, so the next call moves on to the next entry.
                bonusData = retentionBonusConfig.itemsBonuses
                    .FirstOrDefault(q => !economy.IsCustomizationItemUnlocked(q.customizationID));
            }

            // Soft currency is the fallback when no item bonus applies, and only if its amount is
            // positive; otherwise the result is null.
            if (bonusData == null && retentionBonusConfig.softCurrencyBonus.Amount > 0)
            {
                bonusData = retentionBonusConfig.softCurrencyBonus;
            }

            return bonusData;
        }
        
        private void StartTimer()
        {
            // Any earlier countdown is stopped first, so only one coroutine dispatches ticks at a
            // time.
            ResetTimer();
            timerCoroutine = CoroutineManager.StartCoroutine(CountTime());
        }

        private void ResetTimer()
        {
            if (timerCoroutine != null)
            {
                CoroutineManager.StopCoroutine(timerCoroutine);
            }
        }

        private IEnumerator CountTime()
        {
            // Starts from the stored deadline; if that is already due, the loop is skipped and 0
            // is sent at once.
            float timeLeft = SecondsToCollect;

            var lastCheckTime = Time.realtimeSinceStartup;
                
            while (timeLeft > 0)
            {
                // Rounds up, so 2.3 seconds left shows as 3 and a tick of 0 is sent only once time
                // is really up.
                OnTimerUpdate.Dispatch(Mathf.CeilToInt(timeLeft));

                yield return null;
                // Real time since startup is used, so Time.timeScale does not affect the
                // countdown.
                timeLeft -= Time.realtimeSinceStartup - lastCheckTime;
                lastCheckTime = Time.realtimeSinceStartup;
            }
            
            // The final 0 is what turns the button to ready and hides the timer view.
            OnTimerUpdate.Dispatch(0);
        }

        public void CollectBonus()
        {
            // Both stored keys must exist and the deadline must have passed; otherwise the call
            // does nothing.
            if (IsReadyToCollect())
            {
                // The bonus is looked up again at collection time rather than taken from a cache,
                // so it reflects the current config and unlock state.
                IRetentionBonusData collectingBonus = GetNextBonusData();
                if (collectingBonus != null)
                {
                    var collectingStrategy = collectingBonus.CollectingStrategy;
                    collectingStrategy.Collect(collectingBonus, economy);
                    OnCollect.Dispatch(collectingBonus);
                }

                // Runs after every ready collection, so the next bonus is chosen and a fresh
                // deadline starts.
                InitializeNextBonus();
            }
        }

        private bool IsReadyToCollect()
        {
            return HasNextBonusInitialized() && SecondsToCollect <= 0;
        }

        public bool IsItemInRetentionBonus(CustomizationID id)
        {
            // True for any item listed in a bonus, whether or not it has been unlocked yet.
            return retentionBonusConfig.itemsBonuses.Any(q => q.customizationID.Equals(id));
        }
    }
}
