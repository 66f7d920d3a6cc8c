using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A special offer: one store product, sold through its ShopItem row. The popup closes when the
/// store reports the product paid for (Bought), or with Close.
/// </summary>
public class SpecialDealPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        Bought,
        Close
    }

    public delegate void SpecialDealHandler(Result result);

    [SerializeField] private string productId = "special_deal";
    [SerializeField] private ShopItem dealItem;
    [SerializeField] private Button closeButton;

    private SpecialDealHandler handler;
    private IAPController iap;

    public void Initilize(SpecialDealHandler handler)
    {
        this.handler = handler;
        iap = FindObjectOfType<IAPController>();
        dealItem.Initialize(iap.IAPManager.Products.Find(p => p.definition.id == productId), iap);
        iap.IAPManager.OnAIPHandleResult += OnPurchased;
    }

    private void OnPurchased(string id)
    {
        if (id == productId)
        {
            SetResult(Result.Bought);
        }
    }

    private void SetResult(Result result)
    {
        if (handler != null)
        {
            handler(result);
        }
        Hide();
    }

    private void Awake()
    {
        closeButton.onClick.AddListener(() => SetResult(Result.Close));
    }

    private void OnDestroy()
    {
        iap.IAPManager.OnAIPHandleResult -= OnPurchased;
    }
}
