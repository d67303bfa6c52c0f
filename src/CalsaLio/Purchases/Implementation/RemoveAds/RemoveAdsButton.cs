/*
 * Marker subclass of HButton that gives RemoveAdsButtonMediator its own view type to bind to.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.RemoveAds {
    public class RemoveAdsButton : HButton { }
}
