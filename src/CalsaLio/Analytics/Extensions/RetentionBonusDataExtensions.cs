/*
 * Treats a retention bonus as soft currency when its ID equals the currency bonus ID constant.
 */
using CalsaLio.Economy.RetentionBonus.Data;

namespace CalsaLio.Analytics.Extensions
{
    public static class RetentionBonusDataExtensions
    {
        public static bool IsSoftCurrencyBonus(this IRetentionBonusData data)
        {
            return data.ID == RetentionSoftCurrencyBonusData.CURRENCY_BONUS_ID;
        }
    }
}
