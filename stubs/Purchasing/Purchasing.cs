// Stands in for Unity IAP (namespace UnityEngine.Purchasing): products registered by id through a
// ConfigurationBuilder, a store listener that hears the store's answers, and a store controller whose
// InitiatePurchase asks the store (see DeviceStore in UnityEngine.Purchasing.Extension).
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
    }

    public enum PurchaseProcessingResult
    {
        /// <summary>
        /// Unity IAP also has Pending. Here Complete is the only result, and DeviceStore ignores
        /// what ProcessPurchase returns.
        /// </summary>
        Complete,
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined,
        ProductUnavailable,
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable,
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }

        public Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    // The billing module of the device: its store.
    public class StandardPurchasingModule
    {
        static StandardPurchasingModule s_instance;

        public DeviceStore store { get; private set; }

        public static StandardPurchasingModule Instance()
        {
            if (s_instance == null)
                s_instance = new StandardPurchasingModule { store = new DeviceStore() };
            return s_instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal StandardPurchasingModule module { get; private set; }
        internal List<ProductDefinition> products { get; private set; }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder { module = module, products = new List<ProductDefinition>() };
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialization answers at once, inside this call, through OnInitialized or
            // OnInitializeFailed. Unity IAP answers later, once the store has replied.
            builder.module.store.Initialize(listener, builder.products);
        }
    }
}
