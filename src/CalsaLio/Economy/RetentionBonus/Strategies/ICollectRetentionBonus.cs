/*
 * Strategy contract that applies a bonus's data to the economy model.
 */
using CalsaLio.Economy.RetentionBonus.Data;

namespace CalsaLio.Economy.RetentionBonus.Strategies
{
    public interface ICollectRetentionBonus
    {
        void Collect(IRetentionBonusData bonusData, IEconomyModel economy);
    }
}
