/*
 * IPurchasesModel that does nothing: Init, buying and restoring are empty, and IsProductAvailable
 * always returns false, so anything gated on availability stays off.
 */
using CalsaLio.Purchases.API;
using JetBrains.Annotations;

namespace CalsaLio.Purchases.Implementation {
    [UsedImplicitly]
    public class NullPurchasesModel : IPurchasesModel {
        public void Init() { }
        public void BuyProduct(ProductIdType productIdType, string productId = "") { }
        public bool IsProductAvailable(ProductIdType productIdType, string productId = "") => false;
        public void RestorePurchases() {}
    }
}
