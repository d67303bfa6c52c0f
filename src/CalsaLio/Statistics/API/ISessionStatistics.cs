/*
 * Contract for per-session values: last game start and duration as floats, a death count, and ad
 * statistics by deaths and by time.
 */
using CalsaLio.Statistics.Implementation;

namespace CalsaLio.Statistics.API
{
    public interface ISessionStatistics
    {
        float LastGameStartTime { get; set; }
        float LastGameDuration { get; set; }
        int DeathsCount { get; set; }
        
        AdsDeathStatistics AdsDeathStatistics { get; }
        AdsTimeStatistics AdsTimeStatistics { get; }
    }
}
