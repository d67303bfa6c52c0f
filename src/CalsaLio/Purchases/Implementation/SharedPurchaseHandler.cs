/*
 * ScriptableObject whose public methods only log their own names; as parameterless public methods
 * they can be chosen as targets for a ProductInfo's purchase or expiry UnityEvent.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation {
    [CreateAssetMenu(fileName = "SharedPurchaseHandler.asset", menuName = "CalsaLio/Purchases/SharedPurchaseHandler")]
    public class SharedPurchaseHandler : ScriptableObject {
        [UsedImplicitly]
        public void OnRemoveAdsPurchased() {
            Debug.Log($"[{nameof(SharedPurchaseHandler)}] {nameof(OnRemoveAdsPurchased)}");
        }
        
        [UsedImplicitly]
        public void OnRemoveAdsExpired() {
            Debug.Log($"[{nameof(SharedPurchaseHandler)}] {nameof(OnRemoveAdsExpired)}");
        }
    }
}
