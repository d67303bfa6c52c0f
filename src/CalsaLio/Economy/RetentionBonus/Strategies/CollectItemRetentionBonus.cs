/*
 * Collects an item bonus by unlocking its customization item and making it the active one; bonus
 * data of any other type is ignored.
 */
using CalsaLio.Economy.RetentionBonus.Data;

namespace CalsaLio.Economy.RetentionBonus.Strategies
{
    public class CollectItemRetentionBonus : ICollectRetentionBonus
    {
        public void Collect(IRetentionBonusData bonusData, IEconomyModel economy)
        {
            if (bonusData is RetentionItemBonusData customizationBonusData)
            {
                var id = customizationBonusData.customizationID;
                
                // Unlocking first makes SetActiveCustomizationItem find the item unlocked, so it
                // is activated without a purchase attempt and no soft currency is charged.
                economy.UnlockCustomizationItem(id);
                economy.SetActiveCustomizationItem(id);
            }
        }
    }
}
