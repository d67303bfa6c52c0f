/*
 * Base for retention bonus entries: it keeps the serialized wait time before a claim, and leaves
 * the ID, amount, collecting strategy and icon to each subclass.
 */
using CalsaLio.Economy.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus.Data
{
    public abstract class AbstractRetentionBonusData : IRetentionBonusData
    {
        [SerializeField] protected int secondsToClaim;

        public int SecondsToClaim => secondsToClaim;

        public abstract string ID { get; }
        public abstract int Amount { get; }
        public abstract ICollectRetentionBonus CollectingStrategy { get; }
        
        public abstract Sprite GetIcon(IEconomyModel economy);
    }
}
