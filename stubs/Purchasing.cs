// Stand-in for Unity IAP (UnityEngine.Purchasing) and the store behind it, a billing service that is not here.
// It answers unpaid: every purchase fails. Only a test's own call to PayNextPurchase makes the next one complete.
namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public static class UnityPurchasing
    {
        static bool payNext;

        public static void Initialize(IStoreListener listener) => listener.OnInitialized(new Store(listener));

        public static void PayNextPurchase() => payNext = true;

        class Store : IStoreController
        {
            readonly IStoreListener listener;

            public Store(IStoreListener listener) => this.listener = listener;

            public void InitiatePurchase(string productId)
            {
                var product = new Product { definition = new ProductDefinition { id = productId } };
                if (payNext) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                payNext = false;
            }
        }
    }
}
