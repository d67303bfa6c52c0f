/*
 * Maps an ad placement to its analytics name: Currency becomes rewarded, and every other value
 * uses its lowercase enum name.
 */
using CalsaLio.Ads.Data;

namespace CalsaLio.Analytics.Extensions
{
    public static class AdPlacementExtensions
    {
        public static string ToAnalytics(this AdPlacement placement)
        {
            return placement == AdPlacement.Currency ? "rewarded" : placement.ToString().ToLower();
        }
    }
}
