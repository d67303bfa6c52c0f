/*
 * Formats a CustomizationID as category and item joined by a dot, so skins and red give skins.red.
 */
using CalsaLio.API;

namespace CalsaLio.Analytics.Extensions
{
    public static class CustomizationIDExtensions
    {
        public static string ToAnalytics(this CustomizationID customizationID)
        {
            return customizationID.categoryID + "." + customizationID.itemID;
        }
    }
}
