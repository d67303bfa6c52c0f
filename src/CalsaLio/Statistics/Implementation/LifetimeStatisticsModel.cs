/*
 * Exposes lifetime counters for games played, sessions, taps and ads displayed. Each is backed by
 * an IntPP or UIntPP field built with a key under "CalsaLio.Statistics." and a default of 0.
 * Getters read the field through its conversion to int or uint, and setters assign its Value, so
 * callers work with plain numbers.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation {
    [UsedImplicitly]
    public class LifetimeStatisticsModel : ILifetimeStatistics {
        private const string KEY_BASE = "CalsaLio.Statistics.";

        private readonly IntPP gamesPlayed = new IntPP(KEY_BASE + nameof(gamesPlayed), 0);
        private readonly IntPP sessionsCount = new IntPP(KEY_BASE + nameof(sessionsCount), 0);

        /// <summary>
        /// Taps use an unsigned counter, so the property is a uint and cannot go below 0.
        /// </summary>
        private readonly UIntPP tapsCount = new UIntPP(KEY_BASE + nameof(tapsCount), 0);
        private readonly IntPP adsDisplayedCount = new IntPP(KEY_BASE + nameof(adsDisplayedCount), 0);

        #region ILifetimeStatistics Methods

        public int GamesPlayed {
            get => gamesPlayed;
            set => gamesPlayed.Value = value;
        }

        public int SessionsCount {
            get => sessionsCount;
            set => sessionsCount.Value = value;
        }

        public uint TapsCount {
            get => tapsCount;
            set => tapsCount.Value = value;
        }

        public int AdsDisplayedCount {
            get => adsDisplayedCount;
            set => adsDisplayedCount.Value = value;
        }

        #endregion
    }
}
