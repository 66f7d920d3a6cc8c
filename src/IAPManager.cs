/*
 * The constructor registers each payout id and calls UnityPurchasing.Initialize with this object
 * as listener. Unity IAP later calls OnInitialized, and the controller it stores gates
 * IsInitialized, Products and BuyProduct. ProcessPurchase raises OnAIPHandleResult with the bought
 * id and answers Complete, while failed initialization or purchases are only logged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace monetization
{
    /// <summary>
    /// Unity IAP's store listener: registers the configured products, starts purchases and
    /// reports each paid product id through OnAIPHandleResult.
    /// </summary>
    public class IAPManager : IStoreListener
    {
        public delegate void IAPResultHandler(string productId);

        public event IAPResultHandler OnAIPHandleResult;

        public IAPPayoutConfig iapPayoutConfig;

        private IStoreController controller;

        public IAPManager(IAPPayoutConfig iapPayoutConfig)
        {
            this.iapPayoutConfig = iapPayoutConfig;
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (IAPPayoutConfig.Payout payout in iapPayoutConfig.payouts)
            {
                // A multiplier is kept by the store once bought, while coin packs can be bought
                // again; for example, a payout with isMultiplier true becomes NonConsumable.
                builder.AddProduct(payout.id, payout.isMultiplier ? ProductType.NonConsumable : ProductType.Consumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public bool IsInitialized
        {
            get { return controller != null; }
        }

        // The store's products in the config's order; none before the store has answered.
        public List<Product> Products
        {
            get
            {
                List<Product> products = new List<Product>();
                if (IsInitialized)
                {
                    foreach (IAPPayoutConfig.Payout payout in iapPayoutConfig.payouts)
                    {
                        // The loop follows the config's order, so products[i] matches payouts[i].
                        products.Add(controller.products.WithID(payout.id));
                    }
                }
                return products;
            }
        }

        public void BuyProduct(string productId)
        {
            // A call before the store answers is dropped with a log, not queued, so the caller
            // must try again later.
            if (!IsInitialized)
            {
                Debug.Log("BuyProduct FAIL. Not initialized.");
                return;
            }
            controller.InitiatePurchase(productId);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // The controller is set only here, and until then every purchase is refused.
            this.controller = controller;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("IAP initialization failed: " + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            if (OnAIPHandleResult != null)
            {
                OnAIPHandleResult(e.purchasedProduct.definition.id);
            }
            // Complete is returned even when nothing subscribes, so the store finishes the
            // purchase and won't deliver it again, and a payout nobody heard is lost.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
        }
    }
}
