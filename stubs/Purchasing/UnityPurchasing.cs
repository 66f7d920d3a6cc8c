// Stands in for Unity IAP's (UnityEngine.Purchasing) store: UnityPurchasing.Initialize, the
// store controller and the listener callbacks, a frame after each call. The store answers
// unpaid: every purchase ends in OnPurchaseFailed(PaymentDeclined), unless a test has set
// StandardPurchasingModule.TestPaysNext, which lets exactly the next purchase succeed.
using System;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule module = new StandardPurchasingModule();

        /// <summary>Test-only (not Unity IAP): set by a test to let exactly the next purchase be paid.</summary>
        public static bool TestPaysNext;

        static StandardPurchasingModule()
        {
            EngineHost.NewProgram += () => TestPaysNext = false;
        }

        public static StandardPurchasingModule Instance()
        {
            return module;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // The modules are ignored; Unity IAP uses them to choose the store.
            return new ConfigurationBuilder();
        }

        // The store has no catalogue: the title is the id and no price is known.
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product(new ProductDefinition(id, type), new ProductMetadata { localizedTitle = id, localizedPriceString = string.Empty }));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreController controller = new StoreController(listener, builder.products);
            ServiceAnswers.Send(() =>
            {
                if (builder.products.count == 0)
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                else
                    listener.OnInitialized(controller, controller);
            });
        }
    }

    internal class StoreController : IStoreController, IExtensionProvider
    {
        private readonly IStoreListener listener;

        internal StoreController(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null)
                Debug.LogWarning("Unable to purchase unknown product with id: " + productId);
            else
                InitiatePurchase(product);
        }

        public void InitiatePurchase(Product product)
        {
            // No check is made for a purchase already in progress, so a second call is not refused
            // with ExistingPurchasePending as in Unity IAP.
            if (product == null)
            {
                Debug.LogWarning("Trying to purchase null Product");
                return;
            }
            bool paid = StandardPurchasingModule.TestPaysNext;
            StandardPurchasingModule.TestPaysNext = false;
            ServiceAnswers.Send(() =>
            {
                // The value ProcessPurchase returns is ignored, so Pending needs no later
                // ConfirmPendingPurchase, unlike Unity IAP, which keeps a pending purchase until
                // it is confirmed.
                if (paid)
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                else
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            });
        }
    }
}
