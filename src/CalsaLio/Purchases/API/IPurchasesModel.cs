/*
 * Contract for buying and checking products by type, where productId defaults to empty.
 */
namespace CalsaLio.Purchases.API
{
    public interface IPurchasesModel
    {
        void Init();
        void BuyProduct(ProductIdType productIdType, string productId = "");
        bool IsProductAvailable(ProductIdType productIdType, string productId = "");
        void RestorePurchases();
    }
}
