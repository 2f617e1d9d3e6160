// Stands in for the device's billing store behind Unity IAP (namespace
// UnityEngine.Purchasing.Extension): it lists the products the game registers and answers their
// purchases. It answers unpaid; only a test's own call (PaysForTest) makes it pay.
using System.Collections.Generic;

namespace UnityEngine.Purchasing.Extension
{
    public class DeviceStore
    {
        // Test hook: while true, purchases are paid. Nothing in the game or the player sets it.
        public static bool PaysForTest { get; set; }

        readonly Dictionary<string, Product> m_products = new Dictionary<string, Product>();
        IStoreListener m_listener;

        internal void Initialize(IStoreListener listener, List<ProductDefinition> products)
        {
            m_listener = listener;
            m_products.Clear();
            foreach (ProductDefinition definition in products)
                m_products[definition.id] = new Product(definition);

            if (m_products.Count == 0)
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else
                listener.OnInitialized(new Controller(this));
        }

        void Purchase(string productId)
        {
            Product product;
            if (!m_products.TryGetValue(productId, out product))
            {
                m_listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }

            if (!PaysForTest)
            {
                Debug.Log("Store: purchase of " + productId + " declined (unpaid)");
                m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }

            Debug.Log("Store: purchase of " + productId + " paid");
            m_listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        class Controller : IStoreController
        {
            readonly DeviceStore m_store;

            public Controller(DeviceStore store)
            {
                m_store = store;
            }

            public void InitiatePurchase(string productId)
            {
                m_store.Purchase(productId);
            }
        }
    }
}
