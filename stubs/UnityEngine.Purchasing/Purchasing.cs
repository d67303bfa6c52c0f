// Stand-in for the types of Unity IAP that the code names, written for this project; not Unity's
// code. No store is called.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public class Product
    {
    }
}
