/*
 * Signal carrying the Unity IAP Product, bound as a cross-context singleton for successful
 * purchases.
 */
using CalsaLio.Strange;
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.Implementation.Signals {
    public class OnInAppPurchaseSuccessSignal : HSignal<Product> { }
}
