/*
 * Signal carrying a string payload, bound as a cross-context singleton for purchase failures.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals {
    public class OnInAppPurchaseFailureSignal : HSignal<string> { }
}
