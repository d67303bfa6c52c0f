/*
 * Logs a retention gift-claimed event that carries the bonus ID and a numeric item value, taken
 * either from the bonus itself or from the economy's price for the item it grants.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.Economy;
using CalsaLio.Economy.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class RetentionBonusCollectedAnalyticsCommand : HCommand
    {
        [Inject] private IRetentionBonusData bonusData;
        [Inject] private IEconomyModel economy;
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void Execute()
        {
            var itemValue = GetItemValue(bonusData);
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Custom.Retention.GIFT_CLAIMED)
                .ST1("menu")
                .ST2("custom")
                .ST3("retention")
                .Value(1)
                .Parameter("item_id", bonusData.ID)
                .Parameter("item_value", itemValue));
        }

        /// <summary>
        /// Soft currency bonuses report their Amount and item bonuses report the price of their
        /// customization item; any other bonus type, or an item the economy returns as null,
        /// reports 0.
        /// </summary>
        private int GetItemValue(IRetentionBonusData retentionBonusData)
        {
            if (bonusData.IsSoftCurrencyBonus())
                return bonusData.Amount;
            if (retentionBonusData is RetentionItemBonusData retentionItemBonusData)
            {
                var item = economy.GetCustomizationItem(retentionItemBonusData.customizationID);
                return item == null ? 0 : item.price;
            }
            return 0;
        }
    }
}
