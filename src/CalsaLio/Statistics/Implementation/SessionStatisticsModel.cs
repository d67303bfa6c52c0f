/*
 * Holds per-session figures as plain in-memory properties, so they start at 0 on each launch and
 * are never stored. The two ads statistics objects are created once and returned by reference, so
 * callers change them in place.
 */
using CalsaLio.Statistics.API;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation {
    [UsedImplicitly]
    public class SessionStatisticsModel : ISessionStatistics {
        private readonly AdsDeathStatistics adsDeathStatistics = new AdsDeathStatistics();
        private readonly AdsTimeStatistics adsTimeStatistics = new AdsTimeStatistics();
        
        #region ISessionStatistics Methods

        public float LastGameStartTime { get; set; }
        public float LastGameDuration { get; set; }
        public int DeathsCount { get; set; }
        public AdsDeathStatistics AdsDeathStatistics => adsDeathStatistics;
        public AdsTimeStatistics AdsTimeStatistics => adsTimeStatistics;

        #endregion
    }
}
