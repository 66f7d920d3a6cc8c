/*
 * Builds the store tab from two constant tables: instant-cash items and timed cash boosters, each
 * instantiated as a prefab under ContentRoot. Every item's purchase callback is routed to one
 * handler, which receives the item key. Initialize must run first, because it creates the lists
 * and items that UpdatePopup and the listener methods walk. Items read the handler field at click
 * time, so SetHandler can retarget purchases without touching the items. The close button asks the
 * popup system to hide the current popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreTabController : MonoBehaviour
{
    [SerializeField] private Button closeButton = null;
    [SerializeField] private RectTransform ContentRoot = null;

    public delegate void StoreTabHandler(int itemKey);

    private StoreTabHandler storeTabHandler = null;
    private List<StoreItem> storeItemList = null;
    private List<StoreItemCashBooster> cashBoostersItemList = null;

    /// <summary>
    /// The order is required: both item kinds must exist before the Register calls, because those
    /// only attach a handler to items already in the lists.
    /// </summary>
    public void Initialize(int coinCount, double idleCash, StoreTabHandler storeTabHandler)
    {
        storeItemList = new List<StoreItem>();
        cashBoostersItemList = new List<StoreItemCashBooster>();
        this.storeTabHandler = storeTabHandler;

        InitializeItemCashImmediately(coinCount, idleCash);
        InitializeItemCashWithTime(coinCount);
        StoreItemRegister();
        CashBoosterItemRegister();
        
    }

    public void SetHandler(StoreTabHandler storeTabHandler)
    {
        this.storeTabHandler = storeTabHandler;
    }

    /// <summary>
    /// Refreshes the instant-cash and the booster items for the new coin count.
    /// </summary>
    public void UpdatePopup(int coinCount)
    {
        foreach (StoreItem storeItem in storeItemList)
        {
            storeItem.UpdateItem(coinCount);
        }
        foreach (StoreItemCashBooster boosterItem in cashBoostersItemList)
        {
            boosterItem.UpdateItem(coinCount);
        }
    }
    /// <summary>
    /// Instant Cash purchases
    /// </summary>
    private void InitializeItemCashImmediately(int coinCount, double idleCash) 
    {
        // Each storeItemPrices value is read as price at index 0 and time in seconds at index 1,
        // so every array needs at least two entries.
        foreach (KeyValuePair<int, int[]> item in DiggerJConstants.Constants.storeItemPrices)
        {
            AddItem(item.Key, item.Value[0], item.Value[1], coinCount, idleCash);
        } 
    }
    /// <summary>
    /// For cash booster items
    /// </summary>
    private void InitializeItemCashWithTime(int coinCount)
    {
        // Each storeItemWithTimes value supplies price, time in seconds, income duration and
        // income multiplier at indexes 0 to 3, so every array needs at least four entries.
        foreach (KeyValuePair<int, int[]> item in DiggerJConstants.Constants.storeItemWithTimes)
        {
            AddBoostItem(item.Key, item.Value[0], item.Value[1], item.Value[2], item.Value[3], coinCount);
        }
    }
    private void AddItem(int id, int price, int timeInSeconds, int coinCount, double idleCash) 
    {
        StoreItem item = CreateItem(id, price, timeInSeconds, coinCount, idleCash);
        storeItemList.Add(item);
    }
    private void AddBoostItem(int id, int price, int timeInSeconds, int incomeDuration, int incomeMultiplier, int coinCount)
    {
        StoreItemCashBooster item = CreaBoosterItem(id, price, timeInSeconds, incomeDuration, incomeMultiplier, coinCount);
        cashBoostersItemList.Add(item);
    }

    private StoreItem CreateItem(int id, int price, int timeInSeconds, int coinCount, double idleCash)
    {
        StoreItem item = Facade.I.Resources.InstantiatePrefab<StoreItem>("Gui/Items/StoreItem", ContentRoot);
        item.Initialize(id, price, timeInSeconds, coinCount, idleCash);
        return item;
    }

    private StoreItemCashBooster CreaBoosterItem(int id, int price, int timeInSeconds, int incomeDuration, int incomeMultiplier, int coinCount)
    {
        StoreItemCashBooster item = Facade.I.Resources.InstantiatePrefab<StoreItemCashBooster>("Gui/Items/StoreItemCashBooster", ContentRoot);
        item.Initialize(id, price, timeInSeconds, incomeDuration, incomeMultiplier, coinCount);
        return item;
    }

    /// <summary>
    /// The stored handler is read at call time, so a handler set later through SetHandler gets
    /// every click from then on. A null handler drops the click.
    /// </summary>
    private void SetResult(int itemKey)
    {
        if (storeTabHandler != null)
        {
            storeTabHandler(itemKey);
        }
    }
    private void StoreItemListener(StoreItem.StoreItemHandler storeItemHandler)
    {
        foreach (StoreItem storeItem in storeItemList)
        {
            storeItem.SetHandler(storeItemHandler);
        }
    }

    private void CashBoosterItemListener(StoreItemCashBooster.StoreItemCashBoosterHandler cashBoosterHandler)
    {
        foreach (StoreItemCashBooster storeItem in cashBoostersItemList)
        {
            storeItem.SetHandler(cashBoosterHandler);
        }
    }
    /// <summary>
    /// All instant-cash items get the same lambda, which forwards the clicked item's key to
    /// SetResult.
    /// </summary>
    private void StoreItemRegister()
    {
        StoreItemListener((int result) => {
            SetResult(result);
        });
    }
    /// <summary>
    /// Same forwarding as StoreItemRegister, applied to the booster items.
    /// </summary>
    private void CashBoosterItemRegister()
    {
        CashBoosterItemListener((int result) => {
            SetResult(result);
        });
    }

    private void OnOkButtonClicked()
    {
        Facade.I.Popups.HidePopup();
    }
    private void Awake()
    {
        closeButton.onClick.AddListener(OnOkButtonClicked);
    }
}
