/*
 * Shows one purchasable in-app product: one Initialize overload copies the product's id, price,
 * title and amount and subscribes IAPHandler to the IAP manager's result event, then the int
 * overload picks the coin icons or the bag. The buy button asks the IAPController to buy and only
 * logs an analytics event, because coins or multipliers are granted only when IAPHandler receives
 * a result whose id matches this row. Every row listens to the same event, so the id check keeps
 * one purchase from paying out on other rows, and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using DiggerJConstants;

public class ShopItem : MonoBehaviour
{
    #region Inspector

    [SerializeField]
    Text coinAmountText;

    [SerializeField]
    Text priceText;

    [SerializeField]
    Button buyButton;

    [Header("Coins")]
    [SerializeField]
    GameObject coin1;

    [SerializeField]
    GameObject coin2;

    [SerializeField]
    GameObject coin3;

    [SerializeField]
    GameObject coin4;

    [SerializeField]
    GameObject coin5;

    [Header("Misc")]
    [SerializeField]
    GameObject bag;

    #endregion

    string _productID;
    string _price;
    string _title;
    float _amount;
    IAPController _iap;
    Product _product;
    bool _isMultiplier;

    public string ProductId => _productID;
    public string Price => _price;
    public string Title => _title;
    public float Amount => _amount;

    // Start is called before the first frame update
    void Start()
    {
        buyButton.onClick.AddListener(buy);
    }

    public void Initialize(int coinAmount, float price, bool multiplier = false)
    {
        // More coins show more icons: for 2000 coins coin1 (>500) and coin2 (>1500) show, coin3
        // (>3000) stays hidden; a multiplier product hides every coin icon.
        coin1.SetActive(!multiplier && coinAmount > 500);
        coin2.SetActive(!multiplier && coinAmount > 1500);
        coin3.SetActive(!multiplier && coinAmount > 3000);
        coin4.SetActive(!multiplier && coinAmount > 9500);
        coin5.SetActive(!multiplier && coinAmount > 15000);

        // The bag appears only for multiplier products, in place of the coins.
        bag.SetActive(multiplier);
    }

    public void Initialize(string productID, string price, string title, float payoutQuantity, IAPController iap)
    {
        _productID = productID;
        _price = price;
        _title = title;
        _amount = payoutQuantity;
        _iap = iap;

        // Every Initialize call adds a subscription, removed when the item is destroyed, so calling
        // it twice on one item runs the handler twice per purchase.
        _iap.IAPManager.OnAIPHandleResult += IAPHandler;

        // This overload keeps the multiplier flag at its default of false, so the row shows coin
        // icons; the cast truncates, e.g. 2.9 becomes 2.
        Initialize((int)_amount, 0);

        priceText.text = _price;
    }

    public void Initialize(Product product, IAPController iap)
    {
        _productID = product.definition.id;
        _price = product.metadata.localizedPriceString;
        _title = product.metadata.localizedTitle;
        // The multiplier flag comes from the payout config, not from the store product.
        _isMultiplier = iap.IAPManager.iapPayoutConfig.GetPayoutById(_productID).isMultiplier;

        // The product's own payout quantity is used when it has one, otherwise the config quantity
        // for the same id.
        if (product.definition.payout != null)
        {
            _amount = (float)product.definition.payout.quantity;

            Debug.Log("Amount " + _amount);
        }
        else
        {
            Debug.Log("Payout is null");
            _amount = iap.IAPManager.iapPayoutConfig.GetPayoutById(_productID).quantity;
        }

        _iap = iap;

        _iap.IAPManager.OnAIPHandleResult += IAPHandler;

        Initialize((int)_amount, 0, _isMultiplier);

        priceText.text = _price;

        // Only this overload writes coinAmountText, and it writes the store's localized title
        // there.
        coinAmountText.text = _title;
    }

    /// <summary>
    /// To make purchases use _iap.BuyProduct(itemId)
    /// </summary>
    private void buy()
    {
        _iap.BuyProduct(_productID);
        // Nothing is credited here; payment results come back through IAPHandler.
        GameController.Instance.platformUtils.SendEvent("Click On Gold", "item", _productID);
    }

    // A destroyed row (its popup closed) no longer pays.
    void OnDestroy()
    {
        if (_iap != null)
        {
            _iap.IAPManager.OnAIPHandleResult -= IAPHandler;
        }
    }

    void IAPHandler(string productID)
    {
        // Every row gets every result, so only the row whose id matches acts.
        if (_productID == productID)
        {
            Debug.Log($"you buy :{productID}, With {_amount} amount,  {_isMultiplier} :is Multipier.");

            if (!_isMultiplier)
            {
                // Coins granted come from the config quantity, not from _amount, which may have
                // come from the store payout.
                int amount = _iap.IAPManager.iapPayoutConfig.GetPayoutById(_productID).quantity;

                GameController.Instance.UpdateCoin(amount);

                GameController.Instance.platformUtils.SendEvent("Purchased Gold", "gold", "" + amount);
            }
            else
            {
                // Multiplier products are matched by literal id; any other multiplier id grants
                // nothing.
                switch (productID)
                {
                    case "2x_cash":
                        GameController.Instance.AddCashMultiplier();
                        GameController.Instance.platformUtils.SendEvent("Purchased Cash Multiplier", null, null);
                        break;
                    case "2x_idle":
                        GameController.Instance.AddIdleCashMultiplier();
                        GameController.Instance.platformUtils.SendEvent("Purchased Idle Cash Multiplier", null, null);
                        break;
                }
            }
        }
    }
}
