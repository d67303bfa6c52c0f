/*
 * Retention bonus that pays soft currency: it reports a fixed ID, a configured amount and
 * CollectSoftCurrencyRetentionBonus as its strategy, and it uses the economy's currency icon.
 */
using CalsaLio.Economy.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus.Data
{
    [System.Serializable]
    public class RetentionSoftCurrencyBonusData : AbstractRetentionBonusData
    {
        public static string CURRENCY_BONUS_ID = "cashID";
        
        [SerializeField] private int amount;
        
        /// <summary>
        /// Sets only the amount; secondsToClaim keeps whatever value serialization gives it.
        /// </summary>
        public RetentionSoftCurrencyBonusData(int amount)
        {
            this.amount = amount;
        }

        /// <summary>
        /// The ID stays the same whatever the amount, so a config edit that changes only the amount
        /// does not count as a bonus change in RetentionBonusModel.OnChangeConfig.
        /// </summary>
        public override string ID => CURRENCY_BONUS_ID;
        public override int Amount => amount;
        public override ICollectRetentionBonus CollectingStrategy => new CollectSoftCurrencyRetentionBonus();

        public override Sprite GetIcon(IEconomyModel economy)
        {
            return economy.SoftCurrencyIcon;
        }
    }
}
