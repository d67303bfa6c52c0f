/*
 * Collects a currency bonus by adding its amount to soft currency, which saves the balance and
 * dispatches OnSoftCurrency.
 */
using CalsaLio.Economy.RetentionBonus.Data;

namespace CalsaLio.Economy.RetentionBonus.Strategies
{
    public class CollectSoftCurrencyRetentionBonus : ICollectRetentionBonus
    {
        public void Collect(IRetentionBonusData bonusData, IEconomyModel economy)
        {
            economy.SoftCurrency += bonusData.Amount;
        }
    }
}
