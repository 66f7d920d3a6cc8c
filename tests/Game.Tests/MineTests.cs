// The idle mining game (`mine` and `loader` scenes): one test a job, driven through the host, then
// the rules its purchases and views rest on.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;
using Step = GameController.TutorialStep;

/// <summary>
/// Each test drives its own Host: Execute runs script commands (click, wait, frames, show, tree,
/// send, key) and returns the text the host logs, which the asserts search. A second Host in one
/// test loads the save the first one left in this test's folder.
/// </summary>
public class MineTests : GameTest
{
    // The mine on a saved game: cash, coins, the tutorial step and Mars's first mines open (special
    // ones finished).
    static Host Mine(double cash, int coins = 0, Step step = Step.Done, int open = 0)
    {
        return Mine((state, planets) =>
        {
            state.totalCash = cash;
            state.totalCoin = coins;
            state.tutorialStep = step;
            // Take stops at the end of the list, so the default of 0 leaves the saved planets as
            // loaded; a baseAmount of 1 opens a mine.
            foreach (Business mine in planets[0].businessConfig.Take(open))
            {
                mine.baseAmount = 1;
                mine.specialMineUnlocked = true;
                mine.specialMineUnlockTimeLeft = 0;
            }
        });
    }

    static UnityEngine.UI.Button Button(string path)
    {
        // The button is found by its hierarchy path so that a test can read interactable.
        return GameObject.Find(path).GetComponent<UnityEngine.UI.Button>();
    }

    static float X(string path)
    {
        // The local x shows where Odee stands and which mine Canvas/Mines is showing.
        return GameObject.Find(path).transform.localPosition.x;
    }

    [Fact]
    public void NewGameOpensWithTheIntroAndPrivacyAndASaveContinuesIt()
    {
        // With no save, the mine starts a new game and shows the privacy popup before anything
        // else.
        Host host = new Host(Scenes.Mine);
        string run = host.Execute("frames 3", "wait 13", "tree popupContainer");
        // No uncaught exception (the host logs those as "Exception: ..."); the save's Android path
        // lookup logs the one it catches itself.
        Assert.DoesNotMatch("(?m)^Exception", run);
        Assert.Contains("ConfirmPrivacyPopup(Clone)", run);
        // The intro waits for the consent.
        Assert.DoesNotContain("[audio] podLand", run);
        run = host.Execute("click agreeButton", "wait 13", "show popupContainer");
        Assert.Contains("[audio] podLand", run);
        Assert.Contains("alertText: Let's get digging for that MELANIUM", run);
        // Escape quits the application, and the tutorial step reached so far is saved.
        Assert.Contains("[application] quit", host.Execute("click okayButton", "frames 20", "key Escape"));
        Assert.Equal(Step.Digger_Bot, PersistancePays.Load().tutorialStep);

        // A new host on the same data folder loads that save, so the tutorial goes on at the
        // driller step with no privacy popup and no intro.
        run = new Host(Scenes.Mine).Execute("frames 3", "tree");
        Assert.Contains("drillerTutorial", run);
        Assert.DoesNotContain("ConfirmPrivacyPopup", run);
        Assert.DoesNotContain("IntroRocket", run);
    }

    [Fact]
    public void ShaftsUnlockAndUpgradeByOneTenHundredAndMaxWithBonusCoins()
    {
        Host host = Mine(1e30);
        // amountButton steps the buy size. The first Shaft1 buy is x10 (level 1 to 11), the next
        // x100 (to 111), and the last is Max.
        string run = host.Execute("click Shaft2/locked/buyBtn2", "show Shaft2/unlocked/currentAmtLabel", "click amountButton",
            "click Shaft1/unlocked/buyBtn", "show Shaft1/unlocked/currentAmtLabel", "show diamondText", "click amountButton",
            "click Shaft1/unlocked/buyBtn", "show Shaft1/unlocked/currentAmtLabel", "show diamondText", "click amountButton",
            "click Shaft1/unlocked/buyBtn", "show Shaft1/unlocked", "show diamondText");
        Assert.Contains("[audio] Building_Collected_01", run);
        Assert.Contains("Shaft2/unlocked/currentAmtLabel: Level 1", run);
        Assert.Contains("Shaft1/unlocked/currentAmtLabel: Level 11", run);
        // Level 10 is the first bonus level and pays 1 coin.
        Assert.Contains("diamondText: 1\n", run);
        Assert.Contains("Shaft1/unlocked/currentAmtLabel: Level 111", run);
        // The bonus levels 25, 50 and 100 pay 2, 4 and 8 coins.
        Assert.Contains("diamondText: 15\n", run);
        // Max with this cash reaches level 464: the bonus levels 200 and 400 pay 16 and 32 coins.
        Assert.Contains("currentAmtLabel: Level 464", run);
        Assert.Contains("diamondText: 63\n", run);
        // 9,280 is 464 × 20, the 20.00 a level-1 shaft earns.
        Assert.Contains("profitLabel: 9,280.00", run);
    }

    [Fact]
    public void DrillBotDigsOnATapAndABossKeepsItDigging()
    {
        Host host = Mine(100);
        // One tap sends the bot down, and 6.5 s later its load of 20 shows on the shaft panel.
        Assert.Contains("shaftProfitPanel/label: 20.00", host.Execute("click Shaft1/unlocked/bots/drillButt", "wait 6.5", "show Shaft1/unlocked"));
        string run = host.Execute("click getBossButton", "frames 20", "click buyButton1", "frames 20", "show popupContainer");
        // With only 100 cash, the first boss is refused with an alert.
        Assert.Contains("alertText: Can't afford a boss yet! Sad!!!", run);

        // A boss hired while the bot is on its way down takes the bot over.
        run = host.Execute("click okayButton", "send GameController UpdateCashFromToolBoxMenu", "click Shaft1/unlocked/bots/drillButt", "click getBossButton", "frames 20",
            "click buyButton2", "wait 1", "tree Shaft1/unlocked/boss2", "show totalExtractionPerSecText", "wait 23", "show LaunchPad");
        Assert.Contains("[audio] Droid_Collected_01", run);
        Assert.Contains("boss2 [", run);
        // 4.29 a second is 20 every 4.67 s (4/1.5 + 2), the same cycle the offline test pays.
        Assert.Contains("4.29  / Sec Idle", run);
        Assert.Contains("launchPadProfitPanel/label: 80.00", run);
    }

    [Fact]
    public void ADrillBotHiddenWhileItDigsRisesAndPaysOnceShown()
    {
        Host host = Mine(100);
        GameObject bots = GameObject.Find("Shaft1/unlocked/bots");
        host.Execute("click Shaft1/unlocked/bots/drillButt", "wait 2");
        // The bots are hidden two seconds into the dig and shown four seconds later; the bot still
        // pays its 20 once, within 1.5 s.
        bots.SetActive(false);
        host.Execute("wait 4");
        bots.SetActive(true);
        Assert.Contains("shaftProfitPanel/label: 20.00", host.Execute("wait 1.5", "show Shaft1/unlocked"));
    }

    [Fact]
    public void OdeeCarriesShaftProfitToThePadAndTheRocketPaysIt()
    {
        Host host = Mine(0);
        // Odee brings the 20 to the pad within 12 s, and the rocket lands within the next 40.
        string run = host.Execute("click Shaft1/unlocked/bots/drillButt", "wait 12", "show LaunchPad", "wait 40");
        Assert.Contains("launchPadProfitPanel/label: 20.00", run);
        Assert.Contains("[audio] rocketLand", run);
        // The rocket comes down to where it stood on the pad.
        Assert.Equal(2f, GameObject.Find("LaunchPad/LandingRocket").transform.localPosition.y, 2);
        // Five seconds after landing, the rocket's 20 reaches the total and the pad's profit panel
        // is gone.
        run = host.Execute("wait 5", "show totalText");
        Assert.Contains("[audio] Money_Increase_01", run);
        Assert.Contains("totalText: 20.00", run);
        Assert.DoesNotContain("launchPadProfitPanel", host.Execute("tree LaunchPad"));
    }

    [Fact]
    public void OdeeDigsForItsExtractTimeAndGoesOnToAShaftOpenedOnTheWay()
    {
        Host host = Mine((state, planets) =>
        {
            state.totalCash = 1e6;
            planets[0].businessConfig[1].baseAmount = 1;
            planets[0].businessConfig[1].shaftProfit = 500;
        });
        // It reaches shaft 1 at 1.8 s and digs there for 3 s.
        host.Execute("wait 4");
        Assert.InRange(X("Odee"), -2887, -2883);
        // Shaft 3 opens on its way to shaft 2: it takes shaft 2's profit, then walks on to shaft 3.
        Assert.Contains("odeeProfitPanel/label: 500.00", host.Execute("wait 1.5", "click Shaft3/locked/buyBtn2", "wait 1.5", "show Odee"));
        host.Execute("wait 5.5");
        // -85 is 2800 to the right of the -2885 at shaft 1, where Odee ends up after taking shaft
        // 2's profit.
        Assert.InRange(X("Odee"), -87, -83);
    }

    [Fact]
    public void LaunchPadUpgradesFromItsPanelAndItsInfoPopup()
    {
        Host host = Mine(100000);
        string run = host.Execute("click LaunchPadPanel/upgradeButton", "show LaunchPadPanel", "click LaunchPadPanel/infoButton", "frames 20",
            "show popupContainer", "click launchPadTab/upgradeButton", "show launchPadTab/launchPadLeveText", "click launchPadTab/okButton", "frames 20");
        // One panel upgrade takes the pad to level 2, and the info popup shows that level's next
        // cost, capacity and transport rate; the popup's own upgrade then reaches level 3.
        Assert.Contains("launchPadButtonText: Level 2", run);
        Assert.Contains("launchPadUpgradeCostText: 528.00", run);
        Assert.Contains("rocketCapacityText: 1,212.00", run);
        Assert.Contains("TotalTransportText: 24.00/s", run);
        Assert.Contains("launchPadLeveText: Level 3", run);
        Assert.DoesNotContain("LaunchPadInfoPopup", host.Execute("tree"));
    }

    [Fact]
    public void MineInfoPopupShowsTheUpgradeAndUpgrades()
    {
        Host host = Mine(1000);
        string run = host.Execute("click Shaft1/unlocked/shaftButton", "frames 20", "show popupContainer", "click upgradeButton", "frames 10",
            "show mineLeveText", "click MineInfoPopup(Clone)/okButton", "frames 20", "show Shaft1/unlocked/currentAmtLabel");
        // Mine #1 at level 1 quotes 11.50 for its next level and 20 more drill bot capacity.
        Assert.Contains("mineIndexText: Mine #1", run);
        Assert.Contains("mineLevelUpgradeCostText: 11.50", run);
        Assert.Contains("drillbotCapacityUpgradeText: + 20.00", run);
        Assert.Contains("mineLeveText: Level 2", run);
        Assert.Contains("Shaft1/unlocked/currentAmtLabel: Level 2", run);
        Assert.DoesNotContain("MineInfoPopup", host.Execute("tree"));
        // After a Max buy the popup quotes what the cash left buys.
        run = host.Execute("send GameController UpdateCashFromToolBoxMenu", "click amountButton", "click amountButton", "click amountButton",
            "click Shaft1/unlocked/shaftButton", "frames 20", "click upgradeButton", "frames 10", "show mineUpgradeAmountText");
        // Three amountButton clicks go from x1 through x10 and x100 to Max.
        Assert.Contains("mineUpgradeAmountText: x1\n", run);
    }

    [Fact]
    public void TheHirePopupKeepsToItsShaft()
    {
        Host host = Mine(100, 0, Step.Done, 2);
        // Shaft2's popup is opened and cancelled first; the popup opened next must name Mine #1
        // and put boss1 on Shaft1.
        string run = host.Execute("click Shaft2/unlocked/getBossButton", "frames 20", "click cancelButton", "frames 20", "click Shaft1/unlocked/getBossButton",
            "frames 20", "send GameController UpdateCashFromToolBoxMenu", "show mineIndexText", "click buyButton1", "wait 2", "tree Shaft1/unlocked");
        Assert.Contains("mineIndexText: Mine #1 Boss", run);
        Assert.Contains("boss1 [", run);
    }

    [Fact]
    public void QuickPurchasesMakeOneBotEachBonusLevel()
    {
        Host host = Mine(1e6);
        string run = host.Execute("click amountButton", "click Shaft1/unlocked/buyBtn", "click Shaft1/unlocked/buyBtn", "wait 1", "tree Shaft1/unlocked/bots");
        // Levels 1 to 21 pass only bonus level 10, so one bot joins the first one: two drill
        // buttons.
        Assert.Equal(2, run.Split('\n').Count(l => l.Contains("drillButt")));
    }

    [Fact]
    public void SwipesMoveBetweenMinesOnceTheTutorialAllows()
    {
        Host host = Mine(0, 0, Step.Get_Boss);
        // At the Get_Boss step, a 300-pixel swipe to the left leaves the mines where they were.
        host.Execute("mouse 800 300", "mousedown", "frames 2", "mouse 500 300", "mouseup", "frames 40");
        Assert.Equal(0f, X("Canvas/Mines"));

        host = Mine(0);
        string run = host.Execute("mouse 800 300", "mousedown", "frames 2", "mouse 500 300", "mouseup", "frames 40", "tree BottomBar");
        // Once the tutorial is done, the same swipe moves one mine (1400 to the left) and shows
        // previousButton; a swipe to the right brings it back.
        Assert.Equal(-1400f, X("Canvas/Mines"));
        Assert.Contains("previousButton", run);
        host.Execute("mouse 300 300", "mousedown", "frames 2", "mouse 800 300", "mouseup", "frames 40");
        Assert.Equal(0f, X("Canvas/Mines"));
    }

    [Fact]
    public void StatsPopupListsEachMineAndTheTotals()
    {
        Host host = Mine(1e12, 0, Step.Done, 5);
        // Only mine 5 is bought up, at x10; the popup lists that mine and the launch pad's
        // shipping total.
        string run = host.Execute("click amountButton", "click Shaft5/unlocked/buyBtn", "click totalCashButton", "frames 20", "show popupContainer",
            "click StatsPopup(Clone)/okButton", "frames 20");
        Assert.Contains("mineIndexText: Mine #5", run);
        Assert.Contains("mineEarnedAmounText: 3.66\n", run);
        Assert.Contains("mineEarnedAmounSuffixText: Million/s", run);
        Assert.Contains("planetNameText: Mars - Blow Up Level 1", run);
        Assert.Contains("m_TotalSippingText: 12.00 /s", run);
        Assert.DoesNotContain("StatsPopup", host.Execute("tree"));
    }

    [Fact]
    public void BlowingUpAPlanetAsksForLoyaltyAndRestartsItRicher()
    {
        Host host = Mine(2e6);
        // The first confirm asks for loyalty and the second promises riches; okay then restarts
        // Mars.
        string run = host.Execute("click menuButton", "frames 20", "click blowupButton", "frames 20", "click Planet1/planetButton",
            "click Planet1/blowUpButton", "click details/blowUpButton", "frames 20", "show popupContainer", "click okayButton2", "frames 20",
            "show popupContainer", "click okayButton", "wait 1", "show HUD", "show Shaft1/unlocked/profitLabel");
        Assert.Contains("alertText: Can I count on your eternal loyalty?", run);
        Assert.Contains("alertText: We're going to get very rich together!", run);
        Assert.Contains("[analytics] Blow Up Success", run);
        Assert.Contains("totalTextSuffix: Million", run);
        Assert.Contains("diamondText: 200", run);
        // 40.00 is twice the 20.00 a level-1 shaft showed before the blow up.
        Assert.Contains("profitLabel: 40.00", run);
        // Escape saves, and the save holds loyalty 1.
        host.Execute("key Escape");
        Assert.Equal(1, PersistancePays.Load().loyalty);
    }

    [Fact]
    public void ALockedPlanetInTheBlowUpListOpensTheGalaxyMap()
    {
        Host host = Mine(0);
        // On this save, Planet2's button opens the galaxy map instead of the blow-up details.
        Assert.Contains("GalaxyMapPopup(Clone)", host.Execute("click menuButton", "frames 20", "click blowupButton", "frames 20", "click Planet2/planetButton",
            "frames 30", "tree popupContainer"));
        // So does the list of a popup turned off and on again.
        host.Execute("click GalaxyMapPopup(Clone)/closeButton", "click menuButton", "frames 20", "click blowupButton", "frames 20");
        GameObject popup = GameObject.Find("BlowUpPopup(Clone)");
        // Turning the popup off and on again must keep its list answering clicks.
        popup.SetActive(false);
        popup.SetActive(true);
        Assert.Contains("GalaxyMapPopup(Clone)", host.Execute("click Planet2/planetButton", "frames 30", "tree popupContainer"));
    }

    [Fact]
    public void TutorialRunsFromTheIntroToDone()
    {
        Host host = new Host(Scenes.Mine);
        // Each tutorial step waits on the player: the tap, the rocket's return, the mine upgrade,
        // the boss, the second shaft and the launch pad upgrade.
        string run = host.Execute("frames 3", "click agreeButton", "wait 13", "click okayButton", "frames 20", "click Shaft1/unlocked/bots/drillButt",
            "wait 7", "show drillerTutorial", "wait 10", "show waitForRocketTutorial", "wait 40", "show Shaft1/mineTutorial");
        Assert.Contains("Keep Tapping!", run);
        Assert.Contains("waitForRocketTutorial/Text: Wait for the rocket!", run);
        // The rocket's pay makes the upgrade affordable: the step waits for the upgrade itself.
        Assert.Contains("mineTutorial/Text: Upgrade your mine!", run);
        Assert.Contains("bossTutorial/Text: Hire a boss!", host.Execute("click Shaft1/unlocked/buyBtn", "show bossTutorial"));
        run = host.Execute("send GameController UpdateCashFromToolBoxMenu", "click getBossButton", "frames 20", "click buyButton1", "wait 3",
            "show nextMineTutorial", "click Shaft2/locked/buyBtn2", "show launchUpgradeTutorial", "click LaunchPadPanel/upgradeButton", "tree HUD");
        Assert.Contains("Swipe to the next mine!", run);
        Assert.Contains("Upgrade the launch pad!", run);
        Assert.Contains("[analytics] Tutorial 8 Launchpad Upgrade", run);
        // LastIndexOf picks the final HUD tree, the one taken after the last step, which must list
        // the menu button.
        Assert.Contains("menuButton", run.Substring(run.LastIndexOf("HUD [")));
        Assert.Equal(Step.Done, GameController.Instance.gameState.tutorialStep);
    }

    [Fact]
    public void TokeRunsItsWindowThenCoolsDown()
    {
        Host host = Mine(0);
        Assert.Contains("helpText: Keep Tapping, Mon!", host.Execute("click Toke/startBtn", "show Toke"));
        // After the 6 s window, the button starts a two-hour cooldown; the pattern also accepts
        // the clock a few seconds past 02:00:00.
        string run = host.Execute("wait 6", "show Toke", "click Toke/startBtn", "show Toke");
        Assert.Matches("timeLabel: (02:00:00|01:59:5)", run);
        Assert.DoesNotContain("helpText", run);
    }

    [Fact]
    public void TestPanelAddsCashAndCoinsAndResetsTheGame()
    {
        // The release build has no test panel; only this test turns the developer switch on.
        Assert.DoesNotContain("testPopupButton", Mine(0).Execute("click menuButton", "frames 20", "tree popupContainer"));
        // DEVELOPMENT is static and would carry into every later test, so finally sets it back.
        GameController.DEVELOPMENT = true;
        try
        {
            Host host = Mine(0, 0, Step.Done, 3);
            string run = host.Execute("click menuButton", "frames 20", "click testPopupButton", "frames 20", "click addTotalCashButton",
                "click addTotalCoinButton", "show HUD", "show popupContainer");
            Assert.Equal(1e6, GameController.Instance.gameState.totalCash);
            Assert.Contains("diamondText: 100", run);
            Assert.Contains("launchPadIdleCashText: LaunchPad Idle Cash: 12.00 ", run);
            // The reset saves a fresh game (the coins come back from the cloud, as TheCloudKeeps... shows).
            run = host.Execute("click resetButton", "frames 3", "show Shaft2");
            // The reset must log no error and leave Shaft2 locked again, and the saved coins start
            // from 0.
            Assert.DoesNotContain("Error:", run);
            Assert.Contains("UNLOCK SHAFT #2", run);
            Assert.Equal(0, PersistancePays.Load().totalCoin);
        }
        finally
        {
            GameController.DEVELOPMENT = false;
        }
    }

    [Fact]
    public void PrivacyConsentOpensTheTermsAndIsKept()
    {
        Host host = new Host(Scenes.Mine);
        string run = host.Execute("frames 3", "click termsButton", "click privacyButton", "click agreeButton", "frames 20");
        // Each button logs the page it opens as [url].
        Assert.Contains("[url] http://www.studio.example/terms/", run);
        Assert.Contains("[url] http://www.studio.example/privacy/", run);
        Assert.DoesNotContain("ConfirmPrivacyPopup", host.Execute("tree"));
        Assert.True(PersistancePays.LoadPlatformUtils().showedPrivacy);
        // A file that holds any other type is refused.
        using (FileStream f = File.Create(dataPath + "/platformItems.gd"))
        {
            // The file now holds a System.Version written by BinaryFormatter rather than the utils
            // type, and loading it gives null.
            new BinaryFormatter().Serialize(f, new System.Version(1, 0));
        }
        Assert.Null(PersistancePays.LoadPlatformUtils());
    }

    [Fact]
    public void ToolboxTogglesMuteTheMixerAndAreSaved()
    {
        Host host = Mine(0);
        // Turning music and SFX off sets each mixer group to -80 and the toggle's text to OFF.
        string run = host.Execute("click menuButton", "frames 20", "toggle audioOnOffToggle/toggle off", "toggle m_SFXOnOffToggle/toggle off",
            "frames 40", "show ToolBoxMenuPopup(Clone)", "click ToolBoxMenuPopup(Clone)/closeButton", "frames 20", "tree popupContainer", "key Escape");
        // Close only closes the menu.
        Assert.DoesNotContain("ShopStorePopup", run);
        Assert.Contains("[mixer] musicVolume = -80", run);
        Assert.Contains("[mixer] sfxVolume = -80", run);
        Assert.Contains("audioOnOffToggle/text2: OFF", run);
        GameState saved = PersistancePays.Load();
        Assert.False(saved.audioOn);
        Assert.False(saved.sfxOn);
        // A new host on the saved settings mutes both groups again when it starts.
        run = new Host(Scenes.Mine).Execute("frames 3");
        Assert.Contains("[mixer] musicVolume = -80", run);
        Assert.Contains("[mixer] sfxVolume = -80", run);
    }

    [Fact]
    public void ASecondPopupWaitsForTheFirstToClose()
    {
        Host host = Mine(0);
        // menuButton is clicked while the stats popup is still up: the stats popup closes first,
        // and the menu opens only 20 frames later.
        string run = host.Execute("click totalCashButton", "frames 20", "click menuButton", "tree popupContainer");
        Assert.Contains("StatsPopup", run);
        Assert.DoesNotContain("ToolBoxMenuPopup", run);
        run = host.Execute("frames 20", "tree popupContainer");
        Assert.DoesNotContain("StatsPopup", run);
        Assert.Contains("ToolBoxMenuPopup", run);
        // A popup closed again while it makes way still hands over to the waiting one.
        run = host.Execute("click yourStatesButton", "click ToolBoxMenuPopup(Clone)/closeButton", "frames 20", "tree popupContainer");
        Assert.Contains("StatsPopup", run);
        // So does one closed while it opens, when the next comes after it has opened.
        run = host.Execute("click StatsPopup(Clone)/okButton", "frames 20", "click totalCashButton", "frames 8", "click StatsPopup(Clone)/okButton",
            "frames 3", "click menuButton", "frames 20", "tree popupContainer");
        Assert.Contains("ToolBoxMenuPopup", run);
    }

    [Fact]
    public void AConfirmAskedTwiceClosesWithItsMask()
    {
        Host host = Mine(0);
        // Two NotConnected messages raise the confirm twice, and one OK removes the confirm along
        // with every mask.
        string run = host.Execute("send HUD NotConnected", "send HUD NotConnected", "click confirmSmall/OkBtn", "tree HUD");
        Assert.DoesNotContain("mask", run);
        Assert.DoesNotContain("confirmSmall", run);
    }

    [Fact]
    public void PlatformUtilsLogsInSchedulesNotificationsAndSyncsCoins()
    {
        // The service already holds this device's account with 50 coins, as an earlier install left it.
        Host host = new Host(Scenes.Mine);
        PlayFabClientAPI.LoginWithAndroidDeviceID(new LoginWithAndroidDeviceIDRequest { AndroidDeviceId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true }, null, null);
        // The game logs in during the first frame and finds the existing account.
        string run = host.Execute("frames 1");
        // The 50 coins are added to the account after login, and the next 20 frames bring them
        // into the game with an alert.
        PlayFabClientAPI.AddUserVirtualCurrency(new AddUserVirtualCurrencyRequest { VirtualCurrency = "TC", Amount = 50 }, null, null);
        run += host.Execute("frames 20", "show popupContainer", "show diamondText");
        Assert.Contains("Got PlayFabID", run);
        Assert.Contains("(existing account)", run);
        Assert.Equal(5, run.Split('\n').Count(l => l.StartsWith("[notification] scheduled")));
        Assert.Contains("alertText: VERY NICE! Here are 50 TrumpCoins for your effort!", run);
        Assert.Contains("diamondText: 50", run);
        // The account holds no data: during the special event the sync completes all the same.
        GameController.SPECIAL_EVENT = true;
        try
        {
            // FullResetGame syncs against an account that holds no user data.
            host.Execute("send GameController FullResetGame", "frames 3");
            Assert.True(GameController.Instance.syncComplete);
        }
        finally
        {
            GameController.SPECIAL_EVENT = false;
        }
    }

    [Fact]
    public void TheCloudKeepsTheSaveAndTheCoinsThroughAReset()
    {
        Host host = Mine(0);
        // UpdateCoinFromToolBoxMenu grants 100 coins. SaveGame sends the game to the cloud, and
        // FullResetGame then brings the coins back with an alert.
        string run = host.Execute("frames 2", "send GameController UpdateCoinFromToolBoxMenu", "send GameController SaveGame", "frames 5",
            "send GameController FullResetGame", "frames 20", "show popupContainer", "show diamondText");
        Assert.Contains("Successfully updated user data", run);
        Assert.Contains("Maingame == ", run);
        Assert.Contains("alertText: VERY NICE! Here are 100 TrumpCoins for your effort!", run);
        Assert.Contains("diamondText: 100", run);
        // The coins that came back from the cloud are not added there again.
        Assert.Contains("Here are 100 TrumpCoins", host.Execute("send GameController FullResetGame", "frames 20", "show popupContainer"));
    }

    [Fact]
    public void QuitSavesAndReloadPaysTheEarningsWhileAway()
    {
        Host host = Mine(5000);
        // This spends 1500 of the 5000 (shaft 2 is unlocked and a boss is hired on shaft 1), then
        // Escape quits and saves.
        host.Execute("click Shaft2/locked/buyBtn2", "click Shaft1/unlocked/getBossButton", "frames 20", "click buyButton1", "frames 20", "key Escape");
        GameState saved = PersistancePays.Load();
        Assert.Equal(1, PersistancePays.DecodePlanetConfigs(saved.planetConfigJSON)[0].businessConfig[1].baseAmount);
        // Moving stopTime an hour back makes the next start count an hour away.
        saved.stopTime -= 3600;
        PersistancePays.Save(saved);

        string run = new Host(Scenes.Mine).Execute("frames 3", "show popupContainer", "show Shaft2/unlocked/currentAmtLabel",
            "click WelcomeBackPopup(Clone)/okButton");
        Assert.Contains("planetNameText: Mars", run);
        // The time away is read from the real clock: what holds for a few seconds more.
        Assert.Contains("timeAwayText: 00d:01:00:0", run);
        // 3600 s at 20 per 4.67 s is 15,428.6, shown as 15.43 Thousand; the range allows a few
        // seconds more.
        Assert.Matches(@"earningWhileOfflineText: 15\.4[2-5]\n", run);
        Assert.Contains("earningWhileOfflineSuffixText: Thousand", run);
        Assert.Contains("Shaft2/unlocked/currentAmtLabel: Level 1", run);
        // 3500 left after the shaft and the boss, and an hour at 20 every 4.67 s (give or take 5 s).
        Assert.Equal(3500 + 3600 * 20 / (4 / 1.5 + 2), GameController.Instance.gameState.totalCash, 25d);
    }

    // The mine an hour after a save, with these boosters on Mars and Venus; Venus earns 1 a second
    // (the start rebuilds only the current planet's rate) and its multiplier is x2 x10 x50.
    static Host BoostedHourAway(params (PlanetInfo.PlanetBoosterType type, double time)[] boosters)
    {
        return Mine((state, planets) =>
        {
            // Select builds new boosters for each planet, so Mars's and Venus's boosters count
            // down apart.
            state.stopTime = GameController.UnixTimeNow() - 3600;
            planets[0].planetBoosterList = boosters.Select(b => new PlanetInfo.PlanetBooster(b.type, b.time)).ToList();
            planets[1].planetBoosterList = boosters.Select(b => new PlanetInfo.PlanetBooster(b.type, b.time)).ToList();
            // 1000 is 2 × 10 × 50, the product of the three boosters.
            planets[1].planetBoostMultiplier = 1000;
            planets[1].totalExtractionPerSec = 1;
        });
    }

    [Fact]
    public void BoostersPayTheirTimeAwayAndPlainIncomeTheRest()
    {
        BoostedHourAway((PlanetInfo.PlanetBoosterType.Two, 600), (PlanetInfo.PlanetBoosterType.Ten, 1200), (PlanetInfo.PlanetBoosterType.Fifty, 7200));
        PlanetInfo venus = Object.FindObjectOfType<PlanetController>().Planets[1];
        // The plain hour, and each booster's extra: x2 for 600 s, x10 for 1200 s, x50 for the hour
        // (the clock runs on while the scene starts: up to 20 s here).
        double hour = 3600 + 1 * 600 + 9 * 1200 + 49 * 3600;
        // hour is 191,400 (3600 plain, plus 1 × 600, 9 × 1200 and 49 × 3600); up to 20 s more at
        // x50 adds at most 1000.
        Assert.InRange(venus.readyToCollect, hour, hour + 50 * 20);
        // Only the x50 booster, 7200 s long, outlasts the hour, so it alone remains and sets the
        // multiplier.
        Assert.Equal(PlanetInfo.PlanetBoosterType.Fifty, Assert.Single(venus.planetBoosterList).type);
        Assert.Equal(50, venus.planetBoostMultiplier);
    }

    [Fact]
    public void RunningBoostersPayOnceAndCountDownOnceASecond()
    {
        Host host = BoostedHourAway((PlanetInfo.PlanetBoosterType.Two, 7200), (PlanetInfo.PlanetBoosterType.Ten, 7200));
        // The expected 11 × 3600 = 39,600 is 3600 plain plus x2's extra 3600 and x10's extra 9 ×
        // 3600, each counted once.
        List<PlanetInfo> planets = Object.FindObjectOfType<PlanetController>().Planets;
        // The plain hour once, with x2's and x10's extras over it.
        Assert.InRange(planets[1].readyToCollect, 11 * 3600, 11 * (3600 + 20));
        List<PlanetInfo.PlanetBooster> boosters = planets[0].planetBoosterList;
        double left = boosters[1].boostDuration;
        host.Execute("wait 10");
        // A ten-second wait takes about ten seconds from Mars's x10 booster, one per second.
        Assert.InRange(left - boosters[1].boostDuration, 9, 11);
    }

    [Fact]
    public void LoaderShowsItsProgressThenLoadsTheMine()
    {
        Host host = new Host(Scenes.Loader);
        // After two single frames, the loader shows its first dot and 2 %.
        string run = host.Execute("frames 1", "frames 1", "show");
        Assert.Contains("text: Loading.", run);
        Assert.Contains("Percent: 2 %", run);
        // Five frames later, the mine scene with its HUD is loaded.
        Assert.Contains("HUD [", host.Execute("frames 5", "tree"));
    }

    [Fact]
    public void PartsNothingJoinsAnswerTheirCalls()
    {
        // The mine is started only for its objects; its host is not used again.
        Mine(0);
        Assert.Equal(20 / 3f, Facade.I.Economy.SetFillerBarAmount(11), 3);
        Assert.NotNull(GameObject.Find("coinIcon").GetComponent<MeshFilter>().sharedMesh);
    }

    [Fact]
    public void PurchasesStopAtTheirLimits()
    {
        // Buttons wait for the cash, shafts unlock in order, and the last level is 800.
        Host host = Mine(5);
        // With 5 cash, none of the four buttons is enabled.
        string[] buttons = { "Shaft1/unlocked/buyBtn", "LaunchPadPanel/upgradeButton", "Shaft2/locked/buyBtn2", "Shaft3/locked/buyBtn2" };
        Assert.All(buttons, b => Assert.False(Button(b).interactable));
        host.Execute("send GameController UpdateCashFromToolBoxMenu", "frames 2");
        // Raising the cash enables the first three, while shaft 3 stays locked until shaft 2 is
        // open.
        Assert.Equal(new[] { true, true, true, false }, buttons.Select(b => Button(b).interactable));
        host = Mine(1e60);
        // Max with 1e60 cash stops at level 800, marks the button Maxed! and shows the max-level
        // panel.
        string run = host.Execute("click amountButton", "click amountButton", "click amountButton", "click Shaft1/unlocked/buyBtn", "show Shaft1/unlocked", "tree Shaft1/unlocked");
        Assert.Contains("currentAmtLabel: Level 800", run);
        Assert.Contains("buyText: Maxed!", run);
        Assert.Contains("mineMaxLevelPanel", run);
    }

    [Fact]
    public void SpecialMineTimerShowsItsDays()
    {
        Host host = Mine(1e50, 0, Step.Done, 20);
        // The special mine's wait is 259,200 s, three days, so just after it starts the timer
        // shows 02d:23:59:5x.
        Assert.Contains("timeLeftToUnlockText: 02d:23:59:5", host.Execute("click Shaft21/specialMine/specialMineButton", "frames 3", "show Shaft21"));
    }

    [Fact]
    public void SpecialMineTimerCountsOnAfterItsShaftIsHiddenAndShown()
    {
        Host host = Mine(1e50, 0, Step.Done, 20);
        GameObject shaft = GameObject.Find("Shaft21");
        host.Execute("click Shaft21/specialMine/specialMineButton", "frames 3");
        // The shaft is hidden for one second of waiting, then shown for 5.5 s.
        shaft.SetActive(false);
        host.Execute("wait 1");
        shaft.SetActive(true);
        host.Execute("wait 5.5");
        // Seven ticks have passed, less the real time the shaft was off.
        Business mine = Object.FindObjectOfType<PlanetController>().CurrentPlanet.businessConfig[20];
        Assert.InRange(mine.specialMineUnlockTimeLeft, 259200 - 12, 259200 - 7);
    }
}
