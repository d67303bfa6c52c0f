/*
 * Product kinds, where Custom is zero and NoAds follows as one.
 */
namespace CalsaLio.Purchases.API
{
    public enum ProductIdType
    {
        Custom = 0, NoAds
    }
}
