/*
 * Appends the bundle id, unescaped, to a fixed store-details prefix.
 */
namespace H.Framework.Utils
{
    public static class StoreURL
    {
        public static string GetStoreURL(string bundleID)
        {
            return "market://details?id=" + bundleID;
        }
    }
}
