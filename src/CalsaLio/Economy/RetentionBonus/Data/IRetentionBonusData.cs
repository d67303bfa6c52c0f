/*
 * Contract describing one bonus: ID, seconds to claim, amount, the strategy that collects it, and
 * an icon looked up through the economy model.
 */
using CalsaLio.Economy.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus.Data
{
    public interface IRetentionBonusData
    {
        string ID { get; }
        int SecondsToClaim { get; }
        int Amount { get; }
        
        ICollectRetentionBonus CollectingStrategy { get; }

        Sprite GetIcon(IEconomyModel economy);
    }
}
