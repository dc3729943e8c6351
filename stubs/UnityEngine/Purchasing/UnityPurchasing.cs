// Stand-in for Unity IAP (UnityEngine.Purchasing, a billing service, not rebuilt): initialisation succeeds at once and lists
// the configured products; a purchase is not paid, so it fails as declined; a restore restores nothing.
// PurchasingHost is the stand-in's own: the answer a payment gets (unpaid), which only a test changes.
using System;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);

        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);

        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public static class PurchasingHost
    {
        public static Func<Product, bool> pays = product => false;
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(listener, new ProductCollection(builder.products.Select(definition => new Product(definition)).ToArray()));
            // Called even when no products were configured; Unity IAP instead reports
            // NoProductsAvailable through OnInitializeFailed when none can be fetched.
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
        {
            private readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product == null)
                {
                    listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                }
                else if (PurchasingHost.pays(product))
                {
                    // The returned result is dropped, so Pending changes nothing; Unity IAP keeps
                    // a pending purchase and delivers it again until it is confirmed.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return (T)(IStoreExtension)this;
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                callback(true);
            }
        }
    }
}
