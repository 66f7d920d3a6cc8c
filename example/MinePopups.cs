// The mining game's shop (IAP rows and the coin store), special deal, galaxy map, help and menu-alert
// popups, the store rows, and the scene's ad and store controllers.
using System.Linq;
using DiggerJConstants;
using monetization;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The number of planet slots in the galaxy map and blow-up popups. Enumerable.Range(1,
    /// PlanetCount) names them Planet1 through Planet5.
    /// </summary>
    const int PlanetCount = 5;

    /// <summary>
    /// Registers the store row prefabs and the menu popups, and creates the IAPController root with
    /// its product list.
    /// </summary>
    static void BuildMinePopups()
    {
        // The store's products: the coin packs of Constants.shopItemPrices, the two multipliers, the deal.
        IAPPayoutConfig config = new IAPPayoutConfig();
        // Makes one payout per key of Constants.shopItemPrices. For example, a key of 100 gives id
        // "coins_100" with quantity 100.
        config.payouts.AddRange(Constants.shopItemPrices.Keys.Select(coins => new IAPPayoutConfig.Payout { id = "coins_" + coins, quantity = coins }));
        config.payouts.Add(new IAPPayoutConfig.Payout { id = "2x_cash", quantity = 2, isMultiplier = true });
        config.payouts.Add(new IAPPayoutConfig.Payout { id = "2x_idle", quantity = 2, isMultiplier = true });
        config.payouts.Add(new IAPPayoutConfig.Payout { id = "special_deal", quantity = 5000 });
        // The config goes into a field of any visibility through reflection, as an Inspector value
        // would.
        Kit.Set(Kit.Add<IAPController>(null, "IAPController"), "iapPayoutConfig", config);

        Kit.Prefab("Prefabs/Gui/Items/StoreItem", go => Fill(go.AddComponent<StoreItem>(), "cashText priceText exchangeButton"));
        Kit.Prefab("Prefabs/Gui/Items/StoreItemCashBooster", go => Fill(go.AddComponent<StoreItemCashBooster>(), "incomeMultiplierText incomeDurationText priceText buyButton"));
        Kit.Prefab("Prefabs/Gui/Items/ShopItem", go => ShopRow(go.AddComponent<ShopItem>()));
        Popup<HelpPopup>("Menu/HelpPopup", "versionText playFabIdText couponInput rateButton supportButton couponButton closeButton");
        Popup<MenuAlertPopup>("Menu/MenuAlertPopup", "titleText contextText okButton");
        Popup<SpecialDealPopup>("Menu/SpecialDealPopup", "dealItem closeButton", p =>
        {
            Kit.Text(p.transform, "title", "Special Deal!");
            // Popup's Fill already made dealItem as a child carrying the field's component.
            // ShopRow then fills that row's own children, just like the ShopItem prefab's.
            ShopRow((ShopItem)Kit.Get(p, "dealItem"));
        });
        Popup<ShopStorePopup>("Menu/ShopStorePopup", "idleCashMultiplierText liveCashMultiplierText shopContentRoot storeTab closeButton specialDealButton", p =>
        {
            StoreTabController store = Fill((StoreTabController)Kit.Get(p, "storeTab"), "closeButton ContentRoot");
            UITabController tabs = Kit.Add<UITabController>(p.transform, "tabs");
            UITab shop = Tab(tabs, "shopTabButton", "SHOP", ((Transform)Kit.Get(p, "shopContentRoot")).gameObject);
            UITab coins = Tab(tabs, "storeTabButton", "STORE", store.gameObject);
            // The list order is shop, then store. The store tab is also the start tab, so the
            // popup opens on the coin store.
            Kit.Set(tabs, "tabs", new System.Collections.Generic.List<UITabController.AbstractUITab> { shop, coins });
            Kit.Set(tabs, "startTab", coins);
            Kit.Set(tabs, "tabsRoot", tabs.transform);
        });
        Popup<GalaxyMapPopup>("Menu/GalaxyMapPopup", "closeButton", p =>
        {
            int[] planets = Enumerable.Range(1, PlanetCount).ToArray();
            // Each array is ordered Planet1 to Planet5. Name, info and button share one Planet{i}
            // child, because Kit.Make finds and reuses an existing child rather than making
            // another.
            Kit.Set(p, "planetNameTexts", planets.Select(i => Kit.Text(p.transform, "Planet" + i + "/name")).ToArray());
            Kit.Set(p, "planetInfoTexts", planets.Select(i => Kit.Text(p.transform, "Planet" + i + "/info")).ToArray());
            Kit.Set(p, "planetButtons", planets.Select(i => Kit.Button(p.transform, "Planet" + i + "/button")).ToArray());
            Kit.Set(p, "planetButtonTexts", planets.Select(i => Kit.Text(p.transform, "Planet" + i + "/button/Text")).ToArray());
            Kit.Set(p, "collectAllButton", Kit.Button(p.transform, "collectAllButton"));
            Kit.Set(p, "collectAllText", Kit.Text(p.transform, "collectAllButton/Text"));
        });
    }

    /// <summary>
    /// One row layout serves both the ShopItem prefab and the deal popup's dealItem.
    /// </summary>
    static ShopItem ShopRow(ShopItem item)
    {
        return Fill(item, "coinAmountText priceText buyButton coin1 coin2 coin3 coin4 coin5 bag");
    }

    static UITab Tab(UITabController tabs, string name, string title, GameObject content)
    {
        // Each tab is an Image and Button object under the controller. Its title is a Text child
        // named "Text", and its content is the object the tab shows.
        UITab tab = Kit.Make(tabs.transform, name, typeof(Image), typeof(Button), typeof(UITab)).GetComponent<UITab>();
        Kit.Set(tab, "titleText", Kit.Text(tab.transform, "Text", title));
        tab.content = content;
        return tab;
    }
}
