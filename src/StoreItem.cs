using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Trades coins for several days' worth of idle cash.
/// </summary>
public class StoreItem : MonoBehaviour
{
    public delegate void StoreItemHandler(int itemId);

    [SerializeField]
    Text cashText;

    [SerializeField]
    Text priceText;

    [SerializeField]
    Button exchangeButton;

    StoreItemHandler storeItemHandler;

    int price;
    int id;

    public void Initialize(int id, int price, int timeInSeconds, int coinCount, double idleCash)
    {
        this.id = id;
        this.price = price;

        priceText.text = price.ToString();
        // The payout is the per-second idle cash over timeInSeconds, e.g. 2.5/s × 432000 s (5 days) = 1080000.
        cashText.text = NumberUtils.GetNumberString(idleCash * timeInSeconds);

        if (coinCount < price)
        {
            SetNotInteractableExchangeButton();
        }
    }

    /// <summary>
    /// Enables the button only while the coin count covers the price.
    /// </summary>
    public void UpdateItem(int coinCount)
    {
        if (coinCount < price)
        {
            SetNotInteractableExchangeButton();
        }
        else
        {
            this.exchangeButton.interactable = true;
        }
    }

    public void SetHandler(StoreItemHandler storeItemHandler)
    {
        this.storeItemHandler = storeItemHandler;
    }

    void SetResult(int result)
    {
        if (storeItemHandler != null)
        {
            storeItemHandler(result);
        }
    }

    void SetNotInteractableExchangeButton()
    {
        this.exchangeButton.interactable = false;
    }

    void OnExchangeButtonClicked()
    {
        SetResult(id);
    }

    /// <summary>
    /// Listener is added in Awake so clicks work even when the item is enabled and used during the
    /// same frame.
    /// </summary>
    private void Awake()
    {
        this.exchangeButton.onClick.AddListener(OnExchangeButtonClicked);
    }
}
