// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing stand-in that answers unpaid. It hands
// the game its products but never completes a purchase; only a test's own call may.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Builds a store from the builder's ids alone, in which every purchase fails at once.
    /// </summary>
    public enum ProductType { NonConsumable }
    public enum AndroidStore { GooglePlay }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public class ProductDefinition
    {
        public string id { get; }

        public ProductDefinition(string id)
        {
            this.id = id;
        }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; }

        public ProductMetadata(string localizedTitle)
        {
            this.localizedTitle = localizedTitle;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase { get; }
        public string receipt { get; }

        public Product(string id, string localizedTitle, bool availableToPurchase, string receipt)
        {
            definition = new ProductDefinition(id);
            metadata = new ProductMetadata(localizedTitle);
            this.availableToPurchase = availableToPurchase;
            this.receipt = receipt;
        }
    }

    public class ProductCollection
    {
        public Product[] all { get; }

        public ProductCollection(Product[] products)
        {
            all = products;
        }

        public Product WithID(string id)
        {
            return Array.Find(all, p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule
    {
        public AndroidStore androidStore { get { return AndroidStore.GooglePlay; } }

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> productIds = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is ignored, unlike Unity IAP, which keeps each product's type in
            // its definition.
            productIds.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Hands the listener a controller with the builder's products, none of them bought.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // The title is just the id and every product is available, where Unity IAP takes these
            // from the store.
            Product[] products = builder.productIds.ConvertAll(id => new Product(id, id, true, "")).ToArray();
            var store = new Store(listener, new ProductCollection(products));
            // Calls OnInitialized at once, inside Initialize, where Unity IAP answers later, once
            // the store has replied.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;

            public ProductCollection products { get; }

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            /// <summary>Unpaid: the purchase is always declined.</summary>
            public void InitiatePurchase(Product product)
            {
                Debug.Log("purchase asked: " + product.definition.id + " (declined)");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return (T)(IStoreExtension)this;
            }

            /// <summary>Restores nothing.</summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                Debug.Log("restore asked: nothing to restore");
                callback(true);
            }
        }
    }
}
