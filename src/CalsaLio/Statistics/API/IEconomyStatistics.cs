/*
 * Contract for economy counters: claimed retention bonuses and a soft currency added and spent
 * record.
 */
using CalsaLio.Statistics.Structs;

namespace CalsaLio.Statistics.API
{
    public interface IEconomyStatistics
    {
        int RetentionBonusesClaimed { get; set; }
        SoftCurrencyBalance SoftCurrencyBalance { get; }

        void Init();
    }
}
