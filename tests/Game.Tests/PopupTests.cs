// The mining game's shop, store, special deal, galaxy map, help and ads: one test a job through the host.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Checks the mine game's popups by building a host through Mine, whose callback edits the game
/// state and the planet list, and then clicking through the UI. Results come from the host's text
/// output and from GameController's state. State and Planets look up the live objects on every
/// read, so they follow whichever host was built last. In these runs purchases through
/// StandardPurchasingModule are declined unless TestPaysNext is set first. An "ad finished" or "ad
/// skipped" command placed before a click decides how the next ad-gated button's ad ends.
/// </summary>
public class PopupTests : GameTest
{
    static GameState State
    {
        get { return GameController.Instance.gameState; }
    }

    static List<PlanetInfo> Planets
    {
        get { return UnityEngine.Object.FindObjectOfType<PlanetController>().Planets; }
    }

    [Fact]
    public void CoinStoreSellsIdleCashAndRefusesWithTooFewCoins()
    {
        // 400 coins and an automatic first business give the exchange row both a price to pay and
        // an idle income to sell.
        Host host = Mine((s, p) => { s.totalCoin = 400; p[0].businessConfig[0].automatic = true; });
        string run = host.Execute("click menuButton", "frames 20", "click storeButton", "wait 1", "show StoreItem(Clone)", "click StoreItem(Clone)/exchangeButton");
        // Worked example: five days of idle income at 20 per 6 s is 3600 * 24 * 5 * 20 / 6 =
        // 1,440,000, shown as 1.440 Million.
        Assert.Contains("cashText: 1.440 Million", run);
        // The exchange costs 300 of the 400 coins. The 100 left cannot pay for another, so its
        // button becomes non-interactable.
        Assert.Equal(100, State.totalCoin);
        Assert.Equal(3600 * 24 * 5 * 20 / (4 + 2.0), State.totalCash, 0);
        Assert.False(GameObject.Find("StoreItem(Clone)/exchangeButton").GetComponent<UnityEngine.UI.Button>().interactable);
        // The first booster purchase takes 70 of the 100 coins. The second click, with only 30
        // left, buys nothing and leaves the button disabled.
        host.Execute("click StoreItemCashBooster(Clone)/buyButton", "click StoreItemCashBooster(Clone)/buyButton");
        Assert.Equal(30, State.totalCoin);
        Assert.False(GameObject.Find("StoreItemCashBooster(Clone)/buyButton").GetComponent<UnityEngine.UI.Button>().interactable);
        // Refreshing with 300 coins re-enables both rows, since 300 covers the 300-coin exchange
        // and the 70-coin booster.
        Facade.I.Popups.UpdateStoreInShopStorePopup(300);
        Assert.True(GameObject.Find("StoreItem(Clone)/exchangeButton").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.True(GameObject.Find("StoreItemCashBooster(Clone)/buyButton").GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void IncomeBoosterDoublesIncomeThenExpires()
    {
        // 70 coins buys exactly one booster.
        Host host = Mine((s, p) => s.totalCoin = 70);
        Assert.Contains("totalCashMultiplier: 2x", host.Execute("click shopButton", "wait 1", "click StoreItemCashBooster(Clone)/buyButton", "show HUD"));
        Assert.Equal(2, GameController.Instance.CurrentPlanetBoosterMultiplier);
        host.Execute("key Escape");
        // Moving the saved stop time back 3601 s makes the reload count just over an hour away.
        // The fresh host built from that save must have dropped the booster.
        GameState saved = PersistancePays.Load();
        saved.stopTime -= 3601;
        PersistancePays.Save(saved);
        new Host(Scenes.Mine).Execute("frames 3");
        Assert.Equal(1, GameController.Instance.CurrentPlanetBoosterMultiplier);
        Assert.Empty(Planets[0].planetBoosterList);
    }

    [Fact]
    public void StoreItemIsUnpaidUnlessTheStorePaysAndPaysOnce()
    {
        Host host = Mine((s, p) => { });
        string run = host.Execute("click shopButton", "wait 1", "click shopTabButton", "show shopContentRoot", "click ShopItem(Clone)/buyButton", "frames 2");
        // The shop row shows its product id, and the declined payment is logged with its reason.
        Assert.Contains("ShopItem(Clone)/coinAmountText: coins_300", run);
        Assert.Contains("Purchase of coins_300 failed: PaymentDeclined", run);
        Assert.Equal(0, State.totalCoin);
        host.Execute("click ShopStorePopup(Clone)/closeButton", "wait 1", "click shopButton", "wait 1", "click shopTabButton");
        // Setting the flag before the click makes that purchase succeed.
        StandardPurchasingModule.TestPaysNext = true;
        host.Execute("click ShopItem(Clone)/buyButton", "frames 2");
        // Once: the row of the closed shop pays no more (600 if it did).
        Assert.Equal(300, State.totalCoin);
    }

    [Fact]
    public void SpecialDealSellsItsPackAndCloses()
    {
        Host host = Mine((s, p) => { });
        string run = host.Execute("click shopButton", "wait 1", "click specialDealButton", "wait 1", "show popupContainer",
            "click dealItem/buyButton", "frames 2", "tree popupContainer");
        Assert.Contains("title: Special Deal!", run);
        Assert.Contains("special_deal failed", run);
        // Searching only after the word failed shows the popup outlived the declined purchase.
        Assert.Contains("SpecialDealPopup(Clone)", run.Substring(run.IndexOf("failed")));
        StandardPurchasingModule.TestPaysNext = true;
        // After a paid purchase the container has no active child: the deal closed itself and
        // credited its 5000 coins.
        Assert.Contains("no active object at popupContainer", host.Execute("click dealItem/buyButton", "wait 1", "tree popupContainer"));
        Assert.Equal(5000, State.totalCoin);
    }

    [Fact]
    public void GalaxyMapCollectsFromAllPlanetsThenUnlocksAndLaunches()
    {
        Host host = Mine((s, p) =>
        {
            // The second planet is unlocked, earns 10 per second and was left an hour ago, so
            // Collect All has income to gather.
            p[1].planetLocked = false;
            p[1].totalExtractionPerSec = 10;
            p[1].stopTime = GameController.UnixTimeNow() - 3600;
        });
        string run = host.Execute("click menuButton", "wait 1", "click galaxyMapButton", "wait 1", "show popupContainer", "click collectAllButton");
        Assert.Contains("Planet1/info: You are here", run);
        Assert.Contains("Planet2/button/Text: LAUNCH", run);
        Assert.Contains("collectAllButton/Text: Collect All x2: 72,0", run);
        // Worked example: 10 per second over 3600 s is 36,000, and Collect All doubles it to
        // 72,000. The 1000 tolerance allows for the real clock.
        Assert.Equal(72000, State.totalCash, 1000d);

        // A second Mine host has 1.5e12 cash, with 1e12 earned on the first planet.
        host = Mine((s, p) => { s.totalCash = 1.5e12; p[0].planetEarnedSoFar = 1e12; });
        run = host.Execute("click menuButton", "wait 1", "click galaxyMapButton", "wait 1", "show Planet3", "click Planet2/button", "wait 1");
        Assert.Contains("Planet3/info: Earn 1 B1 on Venus (0.00)", run);
        Assert.False(Planets[1].planetLocked);
        Assert.Equal(1, State.currentPlanetId);
        // Launching the second planet takes 1e12 of the 1.5e12, leaving 0.5e12, and makes it the
        // current planet.
        Assert.Equal(0.5e12, State.totalCash, 1e6);
    }

    [Fact]
    public void HelpShowsVersionAndIdAndTheCouponIsRefused()
    {
        Host host = Mine((s, p) => { });
        string run = host.Execute("click menuButton", "wait 1", "click helpButton", "wait 1", "show popupContainer",
            "type couponInput FREE", "click couponButton", "wait 1", "show popupContainer");
        Assert.Contains("versionText: Version 1.0.0", run);
        // The expected id is read from platformUtils.PlayFabId, the same source the popup's text
        // uses.
        Assert.Contains("playFabIdText: ID: " + GameController.Instance.platformUtils.PlayFabId, run);
        Assert.Contains("alertText: That coupon is FAKE!! Sad!", run);
    }

    [Fact]
    public void WelcomeBackIsDoubledByAFinishedAdOnly()
    {
        // A stop time an hour back gives the welcome-back popup an hour of earnings from the
        // automatic first business.
        Host host = Mine((s, p) => { s.stopTime = GameController.UnixTimeNow() - 3600; p[0].businessConfig[0].automatic = true; });
        // A skipped ad leaves the popup open and credits no cash.
        string run = host.Execute("ad skipped", "click doubleEarningsButton", "wait 1", "tree popupContainer");
        Assert.Contains("WelcomeBackPopup(Clone)", run);
        Assert.Equal(0, State.totalCash);
        // Worked example: an hour at 20 per 6 s, doubled, is 2 * 3600 * 20 / 6 = 24,000. The
        // tolerance of 35 covers about 5 s at the doubled rate of 40 per 6 s.
        host.Execute("ad finished", "click doubleEarningsButton", "wait 1");
        // The hour away is read from the real clock: give or take 5 s of doubled earnings.
        Assert.Equal(2 * 3600 * 20 / 6.0, State.totalCash, 35d);
    }

    [Fact]
    public void AnAdSwapsTheBossForFree()
    {
        Host host = Mine((s, p) => s.totalCash = 1000);
        // Buying the first boss spends 500 of the 1000 cash, and then the boss panel is opened
        // again for the swap.
        host.Execute("click Shaft1/unlocked/getBossButton", "frames 20", "click buyButton1", "frames 20", "click Shaft1/unlocked/getBossButton", "frames 20");
        string run = host.Execute("ad finished", "click swapButton3", "wait 1", "tree Shaft1/unlocked");
        Assert.Contains("boss3 [", run);
        Assert.DoesNotContain("boss1 [", run);
        // Cash is still 500 after the swap, so the finished ad paid for it.
        Assert.Equal(500, State.totalCash, 0);
    }

    [Fact]
    public void SpecialMineStartsIsSpedUpByAnAdAndBoughtWithCoins()
    {
        Host host = Mine((s, p) =>
        {
            // The callback gives 3e8 cash and 100 coins and sets the first five businesses' base
            // amount to 1 before Shaft6's special mine is started.
            s.totalCash = 3e8;
            s.totalCoin = 100;
            foreach (Business mine in p[0].businessConfig.Take(5))
            {
                mine.baseAmount = 1;
            }
        });
        // The finished ad is queued before the clicks, so the watchAdButton click counts and
        // shortens the timer.
        string run = host.Execute("ad finished", "click Shaft6/specialMine/specialMineButton", "frames 3", "click Shaft6/timerContainer/watchAdButton", "wait 1",
            "show Shaft6");
        Assert.Contains("timeLeftToUnlockText: 00:29:5", run);
        Assert.Contains("price: 50", run);
        Assert.Equal(21600, Planets[0].businessConfig[10].specialMineUnlockTimeLeft);
        run = host.Execute("click Shaft6/timerContainer/buySpecialMineWithCoinButton", "wait 2", "tree Shaft6");
        // The coin purchase takes the shown price of 50 of the 100 coins and leaves Shaft6 showing
        // buyBtn2.
        Assert.Equal(50, State.totalCoin);
        Assert.Contains("buyBtn2", run);
    }

    [Fact]
    public void VideoAdOfferGivesTheBonusOnlyWhenFinished()
    {
        Host host = Mine((s, p) => p[0].businessConfig[0].automatic = true);
        string run = host.Execute("ad skipped", "click videoAdButton", "wait 1", "click watchButton", "wait 1", "tree popupContainer");
        Assert.Contains("VideoAdPopup(Clone)", run);
        // A skipped ad grants no bonus time.
        Assert.Equal(0, State.videoBonusTimeLeft);
        // Worked example: 20 per 6 s is 3.33 per second, and doubled it is 6.67.
        run = host.Execute("ad finished", "click watchButton", "wait 1", "show popupContainer", "show totalExtractionPerSecText");
        Assert.Contains("titleText: Thanks for tuning in!", run);
        // The bonus doubles the idle income: 20 every 6 s.
        Assert.Contains("6.67  / Sec Idle", run);
        // The bonus ends four hours past the current Unix time, within 10 s to allow for the real
        // clock.
        Assert.Equal(GameController.UnixTimeNow() + 4 * 3600, State.videoBonusTimeLeft, 10d);
        Assert.Equal(3600, Planets[0].businessConfig[5].specialMineUnlockTimeLeft);
    }
}
