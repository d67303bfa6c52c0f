/*
 * Retention bonus that grants one customization item. Its ID joins the category and item IDs, its
 * amount is always 1, and collecting it uses CollectItemRetentionBonus.
 */
using CalsaLio.API;
using CalsaLio.Economy.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus.Data
{
    [System.Serializable]
    public class RetentionItemBonusData : AbstractRetentionBonusData
    {
        public CustomizationID customizationID;
        
        public RetentionItemBonusData(CustomizationID customizationID, int secondsToClaim)
        {
            this.customizationID = customizationID;
            this.secondsToClaim = secondsToClaim;
        }

        /// <summary>
        /// Example: categoryID "hats" and itemID "cap" give the ID "hats.cap"; RetentionBonusModel
        /// compares this against its cached ID to notice config changes.
        /// </summary>
        public override string ID => $"{customizationID.categoryID}.{customizationID.itemID}";
        /// <summary>
        /// Because the amount is 1, RetentionBonusButton hides its amount label for item bonuses;
        /// the label appears only for amounts above 1.
        /// </summary>
        public override int Amount => 1;
        /// <summary>
        /// A new strategy object is created on every read.
        /// </summary>
        public override ICollectRetentionBonus CollectingStrategy => new CollectItemRetentionBonus();

        public override Sprite GetIcon(IEconomyModel economy)
        {
            return economy.GetCustomizationIcon(customizationID);
        }
    }
}
