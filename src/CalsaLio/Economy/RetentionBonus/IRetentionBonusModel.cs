/*
 * Contract for a timed bonus: a countdown with an update signal, the next bonus data, collection
 * with its signal, and a check whether an item is offered as a bonus.
 */
using CalsaLio.API;
using CalsaLio.Economy.RetentionBonus.Data;

namespace CalsaLio.Economy.RetentionBonus
{
    public interface IRetentionBonusModel
    {
        RetentionBonusTimerUpdateSignal  OnTimerUpdate { get; }
        RetentionBonusChangedSignal      OnChangeBonus { get; }
        RetentionBonusCollectedSignal    OnCollect     { get; }
        
        /// <summary>
        /// Kept in whole seconds as an int, so the countdown has one-second precision.
        /// </summary>
        int SecondsToCollect { get; }

        void Init();
        
        IRetentionBonusData GetNextBonusData();
        
        void CollectBonus();
        bool IsItemInRetentionBonus(CustomizationID id);
    }
}
