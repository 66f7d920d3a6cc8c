using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop: one tab sells the store's products for real money (ShopItem rows, through the
/// scene's IAPController), the other trades coins for cash or boosters (StoreTabController); a
/// button opens the special deal.
/// </summary>
public class ShopStorePopup : SimpleAnimatedPopup
{
    public enum Result
    {
        Close
    }

    public delegate void ShopStoreHandler(Result result);

    [SerializeField] private Text idleCashMultiplierText;
    [SerializeField] private Text liveCashMultiplierText;
    [SerializeField] private RectTransform shopContentRoot;
    [SerializeField] private StoreTabController storeTab;
    [SerializeField] private Button closeButton;
    [SerializeField] private Button specialDealButton;

    private ShopStoreHandler handler;

    /// <summary>
    /// Shows the multipliers owned and one row a product the store knows.
    /// </summary>
    public void InitilizeShop(int idleCashMultiplier, int liveCashMultiplier, ShopStoreHandler handler)
    {
        this.handler = handler;
        idleCashMultiplierText.text = "x" + idleCashMultiplier;
        liveCashMultiplierText.text = "x" + liveCashMultiplier;
        IAPController iap = FindObjectOfType<IAPController>();
        foreach (UnityEngine.Purchasing.Product product in iap.IAPManager.Products)
        {
            ShopItem item = Facade.I.Resources.InstantiatePrefab<ShopItem>("Gui/Items/ShopItem", shopContentRoot);
            item.Initialize(product, iap);
        }
    }

    public void InitilizeStore(int coinCount, double idleCash, StoreTabController.StoreTabHandler storeTabHandler)
    {
        storeTab.Initialize(coinCount, idleCash, storeTabHandler);
    }

    public void UpdateStore(int coinCount)
    {
        storeTab.UpdatePopup(coinCount);
    }

    private void OnCloseButtonClicked()
    {
        if (handler != null)
        {
            handler(Result.Close);
        }
        Hide();
    }

    // The special deal takes the shop's place.
    private void OnSpecialDealButtonClicked()
    {
        Facade.I.Popups.ShowSpecialDealPopup(null);
    }

    private void Awake()
    {
        closeButton.onClick.AddListener(OnCloseButtonClicked);
        specialDealButton.onClick.AddListener(OnSpecialDealButtonClicked);
    }
}
