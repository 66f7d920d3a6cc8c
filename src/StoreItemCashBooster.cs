/*
 * Shows one coin-priced income booster: Initialize fills the price, the multiplier and a duration
 * label, then sets the buy button's state from the player's coin count. UpdateItem has to be
 * called again whenever the coin count changes, since the item does not watch it. A click reports
 * this item's id to the handler given through SetHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreItemCashBooster : MonoBehaviour
{
    public delegate void StoreItemCashBoosterHandler(int itemId);

    [SerializeField]
    Text incomeMultiplierText;

    [SerializeField]
    Text incomeDurationText;

    [SerializeField]
    Text priceText;

    [SerializeField]
    Button buyButton;

    StoreItemCashBoosterHandler handler;

    int id;
    int price;

    public void Initialize(int id, int price, int timeInSeconds, int incomeDuration, int incomeMultiplier, int coinCount)
    {
        this.id = id;
        this.price = price;

        priceText.text = price.ToString();
        incomeMultiplierText.text = incomeMultiplier + "x Income All Mines";

        string s = string.Empty;

        // Plural suffix only above one, e.g. 1 gives "1 Hour" and 3 gives "3 Days".
        if (incomeDuration > 1)
        {
            s = "s";
        }

        // "Day" only when timeInSeconds is strictly over a day; exactly one day still reads as
        // hours.
        string period = timeInSeconds > DiggerJConstants.Constants.dayInSeconds ? " Day" + s : " Hour" + s;

        incomeDurationText.text = incomeDuration + period;

        // Same check as UpdateItem: the button is enabled only while the coins cover the price.
        UpdateItem(coinCount);
    }

    public void UpdateItem(int coinCount)
    {
        // Equal coins are enough: 100 coins at price 100 enables the button.
        if (coinCount < price)
        {
            SetNotInteractableBuyButton();
        }
        else
        {
            this.buyButton.interactable = true;
        }
    }

    public void SetHandler(StoreItemCashBoosterHandler handler)
    {
        this.handler = handler;
    }

    void SetResult(int result)
    {
        if (handler != null)
        {
            handler(result);
        }
    }

    void SetNotInteractableBuyButton()
    {
        this.buyButton.interactable = false;
    }

    void OnBuyButtonClicked()
    {
        // The handler decides whether the purchase goes ahead; this only passes the id on.
        Debug.Log("Store Item Cash Id " + id);
        SetResult(id);
    }

    private void Awake()
    {
        this.buyButton.onClick.AddListener(OnBuyButtonClicked);
    }
}
