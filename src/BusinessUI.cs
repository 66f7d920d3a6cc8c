/*
 * Runs one mine shaft's panel: its locked, unlocked and special-mine states, level purchases with
 * a progress bar that fills toward the next bonus level, one drill bot per miner, hiring a boss
 * whose booster is pushed to every bot, and the profit path from shaft to Odee to launch pad.
 * Nearly all persistent data lives in _planetController.CurrentPlanet.businessConfig[myIndex],
 * which these methods read and write directly, while GameController supplies levels, costs, cash
 * and coins. Awake finds the controllers and wires the shaft, ad, boss and coin buttons; Start
 * wires the buy buttons and registers the Odee callback; Initialize places the shaft and shows its
 * boss. Each frame Update pauses or resumes the bots and, once the game has loaded, calls Reset
 * until it reaches its normal locked-or-unlocked branch. A special mine instead counts down once
 * per second, shortened by a finished ad or bought out with coins.
 */
using DG.Tweening;
using PlayFab;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class BusinessUI : MonoBehaviour
{
    /// <summary>
    /// buyBtn upgrades an unlocked shaft and buyBtn2 is the buy button that SetLockPanelEnable
    /// turns on while the shaft has no levels; both run buyBusiness through listeners added in
    /// Start.
    /// </summary>
    public Button buyBtn;
    public Button buyBtn2;

    [SerializeField] private Button specialMineButton;
    [SerializeField] private Button watchAdButton;
    [SerializeField] private Button buySpecialMineWithCoinButton;
    [SerializeField] private Button getBossButton;
    /// <summary>
    /// Every button in this list opens the mine info popup through OnShaftClick, which does nothing
    /// while the unlocked panel is hidden.
    /// </summary>
    [SerializeField] private List<Button> shaftButtons;
    
    /// <summary>
    /// Delay in seconds between spawning successive drill bots, and between handing a newly hired
    /// boss's booster to successive bots.
    /// </summary>
    [SerializeField] private float m_WaitTimeForDrillBot = .3f;

    private GameController gameController;
    private PlanetController _planetController;
    /// <summary>
    /// Whether the unlocked panel is active in the hierarchy gates bot activity in
    /// CheckBusinessLocked, shaft clicks and x-position collection, so it doubles as the shaft's
    /// open flag; both panels are hidden while a special mine is pending.
    /// </summary>
    public GameObject locked;
    public GameObject unlocked;
    
    [SerializeField] private GameObject bossTutorial;
    [SerializeField] private GameObject mineTutorial;
    [SerializeField] private GameObject drillerTutorial;
    [SerializeField] private GameObject specialMine;
    [SerializeField] private GameObject timerContainer;
    [SerializeField] private GameObject mineUpgradePanel;
    [SerializeField] private GameObject mineMaxLevelPanel;
    [SerializeField] private GameObject boss1;
    [SerializeField] private GameObject boss2;
    [SerializeField] private GameObject boss3;
    [SerializeField] private GameObject bossButtonImage;
    public GameObject glintContainer;
    public GameObject glint;
    public GameObject cashImage;


    /// <summary>
    /// Shared by every shaft instance; this class only appends to it, so calling
    /// AddUnlockedBusinessXPositions twice on the same shaft records its x twice.
    /// </summary>
    public static List<float> businessXPositions = new List<float>();
    /// <summary>
    /// Index of this shaft in businessConfig and in GameController's per-mine queries; shaft 0 is
    /// kept unlocked by Reset and is the only shaft the tutorial steps react to.
    /// </summary>
    public int myIndex;
    /// <summary>
    /// Starts true; RefreshUINewAmount clears it when the first level exists and flags
    /// justUnlocked, and Reset sets it back to true (false again for shaft 0).
    /// </summary>
    private bool wasLocked = true;

    public Text currentAmtLabel;

    public Text currentMineLabel;

    public Text timeLabel;
    public Text nameLabel;
    public Text profitLabel;

    public Text buyAmtText;
    public Text buyText;
    public Text buyTextLocked;
    public Text buySuffixText;
    public Text specialMineCostText;
    [SerializeField] private Text timeLeftToUnlockText;
    [SerializeField] private Text buySpecialMineWithCoinText;
    
    [SerializeField] private Image moneyBagImage; 
    [SerializeField] private Image specialMineMoneyBagImage;
    [SerializeField] private Sprite[] moneyBagSprites;
    
    


    /// <summary>
    /// Every drill bot of this shaft: the drillButt template first, then its clones. Boss boosters
    /// and enable or pause calls go to all of them, and Count is compared with the miner count to
    /// decide how many more to spawn.
    /// </summary>
    private List<DrillButtController> drillBottList = new List<DrillButtController>();
    public ProgressBar.ProgressBarBehaviour amountBar;
    [SerializeField] private AnimBuilding animBuilding;
    [SerializeField] private DrillButtController drillButt;
    [SerializeField] private GameObject shaftProfitPanel;
    [SerializeField] private Text profitPerShaftLabel;
    private OdeeController odeeController;
    private LaunchPad launchPad;
    private ShaftManagerController shaftManagerController;

    /// <summary>
    /// True from OnGetBossClicked until the hire popup's callback runs; while set, RefreshUI keeps
    /// the open popup's price and affordability current.
    /// </summary>
    private bool hireManagerPopupShown;
    private float originalY;
    private bool wasReset;
    /// <summary>
    /// Set when the first level appears; forces the next RefreshUI to set the upgrade button and
    /// popup even when affordability has not changed.
    /// </summary>
    private bool justUnlocked;
    private bool manuallyTapped;
    /// <summary>
    /// Remembers the last affordability state of buyBtn so RefreshUI acts only on a change, e.g.
    /// cash rising past the cost enables the button and advances the Upgrade_Mine tutorial once,
    /// not on every refresh.
    /// </summary>
    private bool buttonWasDisabled;
    /// <summary>
    /// Guards the self-restarting MoveGlint coroutine, so SetLockPanelEnable(true), reached on
    /// every RefreshUI of a buyable locked shaft, starts at most one chain.
    /// </summary>
    private bool glintActive;


    /// <summary>
    /// Sent to the mine info popup to enable its upgrade button; RefreshUI sets it from cash versus
    /// cost, and UpdateUpgradeButton forces it false at max level.
    /// </summary>
    private bool affordToUpgrade = true;
    private bool showMinePopup;
    private bool isMaxLevel;
    /// <summary>
    /// Miner count cached in Start and CheckShafMinersCountAddDrillButts; buyBusiness spawns new
    /// bots only when GameController reports more miners than this value.
    /// </summary>
    private int minersCount;
    private double capacity;

    /// <summary>
    /// Percent of the progress bar per level in the current band; SetBonusLevel sets it to 100
    /// divided by the band width, e.g. 6.67 for levels 10 to 25.
    /// </summary>
    private float fillerBarMultiplyer = 10f;
    private double speed;
    private double diggingTime;

    private AdsController AdsController;
    // Set while the ad this shaft's watch button asked for plays.
    private bool adRequested;
    /// <summary>
    /// Boss price read from the config once in Start; BuyBot charges this cached value, while
    /// ManagerIsAffordToBuy reads the config each time.
    /// </summary>
    private double shaftManagerCost;
    private int swipeCount;



    public int SwipeCount
    {
        get => swipeCount;
        set => swipeCount = value;
    }

    public bool isFirstTime;
    /// <summary>
    /// Last bar fill in percent, 0 to 100, handed to the mine info popup and redrawn by
    /// ResetFillerAmount.
    /// </summary>
    private float fillerBarAmount;
   
    
    /// <summary>
    /// This is the index of the level to display the bonus coin
    /// </summary>
    private int currentUnlockIndex = 10;
    /// <summary>
    /// counter is the number of levels inside the current band, the level minus previousIndex, the
    /// level where the band starts; e.g. level 30 in the 25 to 50 band gives counter 5 and a 20%
    /// bar at 4% per level.
    /// </summary>
    private int counter;
    private int previousIndex;
    //this is just to check if we are rocking right, going to the right (mine) or going left (building)
    private bool rockingRight = true;
    private float baseSpeed = 100f;
    private bool wasRunning;
    private Stopwatch stopwatch = new Stopwatch();


    /// <summary>
    /// Stores the shaft index and x position, then shows the boss matching the saved booster;
    /// ShowBoss reads gameController and _planetController, so Awake must already have run.
    /// </summary>
    public void Initialize(int id, float businessPosition)
    {
        myIndex = id;
        transform.localPosition = new Vector3(businessPosition, transform.localPosition.y, transform.localPosition.z);

        ShowBoss();
    }

    public bool BusinessIsLocked()
    {
        // True while the shaft is still locked.
        return wasLocked;
    }

    /// <summary>
    /// The drillButt template is registered as the first bot and given the booster directly; the
    /// coroutine then clones the rest one by one, so a shaft with 4 miners ends up with the
    /// template plus 3 clones.
    /// </summary>
    public void CheckShafMinersCountAddDrillButts()
    {
        AddDrillBott(drillButt);
        CheckShaftManagerType(drillButt);
        minersCount = gameController.GetMinersCount(myIndex);

        StartCoroutine(CreateDrillBots(minersCount,  m_WaitTimeForDrillBot));
        
    }

    /// <summary>
    /// Resolves GameController and finds the Odee and the LaunchPad by scene path and name;
    /// animBuilding gets the planet index. Called once from Awake.
    /// </summary>
    void Init()
    {
        gameController = Singleton<GameController>.Instance;

        odeeController =
            GameObject.Find("OdeeContainer/Odee").GetComponent<OdeeController>();
        launchPad = GameObject.Find("LaunchPad").GetComponent<LaunchPad>();
        animBuilding.SetAnim(gameController.PlanetIndex);
    }

    /// <summary>
    /// The loop starts at 1 because the template already counts as a bot, e.g. 4 creates 3 clones
    /// under the template's parent, each activated, listed and given the shaft's booster.
    /// </summary>
    private void CreateDrillBots(int drillBotsToAdd)
    {
        for (int i = 1; i < drillBotsToAdd; i++)
        {
            var drill = Instantiate(drillButt, drillButt.transform.parent);
            drill.gameObject.SetActive(true);
            AddDrillBott(drill);
            CheckShaftManagerType(drill);
        }
    }

    /// <summary>
    /// Same counting as the synchronous overload, so n gives at most n-1 clones, but it waits
    /// waitTime before each clone.
    /// </summary>
    private IEnumerator CreateDrillBots(int drillBotsToAdd, float waitTime)
    {
        for (int i = 1; i < drillBotsToAdd; i++)
        {
            yield return new WaitForSeconds(waitTime);
            // Bots that another purchase has made meanwhile count too.
            if (drillBottList.Count >= gameController.GetMinersCount(myIndex))
            {
                yield break;
            }
            var drill = Instantiate(drillButt, drillButt.transform.parent);
            drill.gameObject.SetActive(true);
            AddDrillBott(drill);
            CheckShaftManagerType(drill);
        }
    }

    /// <summary>
    /// Gives one bot the shaft's booster when it is one of the three boss types; any other booster
    /// value leaves the bot unchanged.
    /// </summary>
    private void CheckShaftManagerType(DrillButtController driller)
    {
        if (_planetController.CurrentPlanet.businessConfig[myIndex].booster == Business.ManagerType.DrillingSpeedBoost)
        {
            driller.SetShaftManager(Business.ManagerType.DrillingSpeedBoost);
        }

        if (_planetController.CurrentPlanet.businessConfig[myIndex].booster == Business.ManagerType.MovementSpeedBoost)
        {
            driller.SetShaftManager(Business.ManagerType.MovementSpeedBoost);
        }

        if (_planetController.CurrentPlanet.businessConfig[myIndex].booster == Business.ManagerType.UpgradeCostBoost)
        {
            driller.SetShaftManager(Business.ManagerType.UpgradeCostBoost);
        }
    }

    public void ShowBossTutorial(bool show)
    {
        bossTutorial.SetActive(show);
    }
    
    public void ShowMineTutorial(bool show)
    {
       mineTutorial.SetActive(show);
    }

    /// <summary>
    /// Level 1 also rewrites the bubble text found at bubble/bg/Text under the tutorial object;
    /// other levels keep the text it already has.
    /// </summary>
    public void ShowDrillerTutorial(bool show, int lvl = 0)
    {
        drillerTutorial.SetActive(show);
        if (lvl == 1)
        {
            var text= (Text)drillerTutorial.transform.Find("bubble/bg/Text").GetComponent(typeof(Text));
            text.text = "Keep Tapping!\n\nDon't let him get lazy.";
        }


    }


    /// <summary>
    /// Hides all three boss objects, then activates the one matching the booster and caches its
    /// ShaftManagerController for CheckBusinessLocked and SetShaftManager. Without a boss booster
    /// the cached controller is cleared and the hire button image shows. Having a boss on shaft 0
    /// during the Get_Boss tutorial step hides the hint and advances the tutorial.
    /// </summary>
    private void ShowBoss()
    {
        boss1.SetActive(false);
        boss2.SetActive(false);
        boss3.SetActive(false);


        if (BusinessIsAutomaticOrBoosted())
        {
            if (_planetController.CurrentPlanet.businessConfig[myIndex].booster == Business.ManagerType.DrillingSpeedBoost)
            {
                boss1.SetActive(true);
                shaftManagerController = boss1.GetComponent<ShaftManagerController>();
            }
            else if (_planetController.CurrentPlanet.businessConfig[myIndex].booster ==
                     Business.ManagerType.MovementSpeedBoost)
            {
                boss2.SetActive(true);
                shaftManagerController = boss2.GetComponent<ShaftManagerController>();
            }
            else if (_planetController.CurrentPlanet.businessConfig[myIndex].booster ==
                     Business.ManagerType.UpgradeCostBoost)
            {
                boss3.SetActive(true);
                shaftManagerController = boss3.GetComponent<ShaftManagerController>();
            }
            bossButtonImage.SetActive(false);
            if (gameController.gameState.tutorialStep == GameController.TutorialStep.Get_Boss && myIndex == 0)

            {
                ShowBossTutorial(false);
               gameController.NextTutorial(false);
            }

        }
        else
        {
            shaftManagerController = null;
            bossButtonImage.SetActive(true);
        }
    }


    /// <summary>
    /// Called every frame from Update: while the unlocked panel is active in the hierarchy the boss
    /// and every bot run, otherwise they are paused, so a locked or hidden shaft stops working.
    /// </summary>
    private void CheckBusinessLocked()
    {
        if (unlocked.activeInHierarchy)
        {
            if (shaftManagerController != null)
                shaftManagerController.EnableShaftManager(true);
            drillBottList.ForEach(driller =>
            {
                driller.EnableDrillButt(true);
            });
        }
        else
        {
            if (shaftManagerController != null)
                shaftManagerController.EnableShaftManager(false);
            drillBottList.ForEach(driller =>
            {
                driller.EnableDrillButt(false);
            });
        }
    }

    /// <summary>
    /// Hands the shaft's waiting profit to the given Odee and adds the same amount to
    /// fetchBotCurrentLoad before zeroing the shaft profit, so the total is moved rather than
    /// duplicated. With no profit only the panels are refreshed, and the Odee panel visibility
    /// follows the Odee's new total.
    /// </summary>
    public void ProvideShaftProfit(OdeeController odeeController)
    {
        if (_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit > 0)
        {
            var totalLaunchPadLoad = gameController.gameState.launchPadData.fetchBotCurrentLoad;
            odeeController.IncreasOdeeProfit(_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit);
            profitPerShaftLabel.text = "0";
            gameController.gameState.launchPadData.fetchBotCurrentLoad +=
                _planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit;
             _planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit = 0;

        }

        shaftProfitPanel.SetActive(ProfitHasAmount(_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit));
        odeeController.EnableOdeeprofitPanel(ProfitHasAmount(odeeController.OdeeProfit));
        odeeController.ShowOdeeProfitPanel();
    }

    /// <summary>
    /// Appends this shaft's local x only when it is unlocked and returns the shared list, so a
    /// caller going through the shafts builds a list of open shaft positions in call order.
    /// </summary>
    public List<float> AddUnlockedBusinessXPositions()
    {
        if (unlocked.activeInHierarchy)
        {
            businessXPositions.Add(transform.localPosition.x);
        }


        return businessXPositions;
    }


    void AddDrillBott(DrillButtController drill)
    {
        drillBottList.Add(drill);
    }

    void OdeeCollectCash(OdeeController.Handler handler)
    {
        odeeController.SetHandler(handler);
    }

    void SetShaftManager(ShaftManagerController.ShaftManagerHandler shaftManagerHandler)
    {
        shaftManagerController.SetShaftManagerHandler(shaftManagerHandler);
    }

    /// <summary>
    /// Registers this shaft's callback with the Odee: at a shaft, the waiting shaft profit moves
    /// onto the Odee; at the launch pad, the Odee's load moves to the pad. Other results do
    /// nothing, and the callback returns true in every case.
    /// </summary>
    void CollectCash()
    {
        OdeeCollectCash((result, shaftIndex) =>
        {
            switch (result)
            {
                case OdeeController.Result.OdeeIsOnShaft:
                    IncreaseOdeeProfit();


                    break;
                case OdeeController.Result.OdeeIsOnLaunchPad:
                    IncreaseLaunchPadProfit();
                   
                    break;
                default:
                    break;
            }

            return true;
        });
    }

    /// <summary>
    /// Checks cash against the config's boss cost but charges only when the shaft is not yet
    /// automatic, so a shaft that already has a boss changes type for free. val 1 and 2 pick
    /// drilling and movement boosts; any other value picks the upgrade cost boost, applied to every
    /// bot at once.
    /// </summary>
    void BuyBot(int val)
    {
        if (ManagerIsAffordToBuy())
        {

            AudioManager.instance.PlaySound("Building_Place_01");
            if (!_planetController.CurrentPlanet.businessConfig[myIndex].automatic)
            {
                gameController.UpdateCash(-shaftManagerCost);
            }


            if (val == 1)
            {
                _planetController.CurrentPlanet.businessConfig[myIndex].booster =  Business.ManagerType.DrillingSpeedBoost;

                drillBottList.ForEach(driller => { driller.SetShaftManager( Business.ManagerType.DrillingSpeedBoost); });
            }
            else if (val == 2)
            {
                _planetController.CurrentPlanet.businessConfig[myIndex].booster =  Business.ManagerType.MovementSpeedBoost;

                drillBottList.ForEach(driller => { driller.SetShaftManager( Business.ManagerType.MovementSpeedBoost); });
            }
            else
            {
                _planetController.CurrentPlanet.businessConfig[myIndex].booster =  Business.ManagerType.UpgradeCostBoost;

                drillBottList.ForEach(driller => { driller.SetShaftManager( Business.ManagerType.UpgradeCostBoost); });
            }

            _planetController.CurrentPlanet.businessConfig[myIndex].automatic = true;

            ShowBoss();

            AudioManager.instance.PlaySound("Droid_Collected_01");
        }
        else
        {
            Facade.I.Popups.ShowAlertPopup("You need more cash\n to hire a BOSS!", null, "OK");
        }
    }

    /// <summary>
    /// Coroutine form used by the hire popup: the config and boss visuals change at once, then the
    /// booster reaches the bots one at a time, waitTime apart, so with 3 bots and 0.3 s the last
    /// one gets it after 0.9 s.
    /// </summary>
    IEnumerator BuyBot(int val, float waitTime)
    {
        if (ManagerIsAffordToBuy())
        {
            AudioManager.instance.PlaySound("Building_Place_01");

            if (!_planetController.CurrentPlanet.businessConfig[myIndex].automatic)
            {
                gameController.UpdateCash(-shaftManagerCost);
            }

            if (val == 1)
            {

                _planetController.CurrentPlanet.businessConfig[myIndex].booster =
                    Business.ManagerType.DrillingSpeedBoost;
                _planetController.CurrentPlanet.businessConfig[myIndex].automatic = true;
                AudioManager.instance.PlaySound("Droid_Collected_01");
                ShowBoss();
                for (int i = 0; i < drillBottList.Count; i++)
                {
                    yield return new WaitForSeconds(waitTime);
                drillBottList[i].SetShaftManager(Business.ManagerType.DrillingSpeedBoost);
                }
                
            }
            else if (val == 2)
            {
                _planetController.CurrentPlanet.businessConfig[myIndex].booster =
                    Business.ManagerType.MovementSpeedBoost;
                _planetController.CurrentPlanet.businessConfig[myIndex].automatic = true;
                AudioManager.instance.PlaySound("Droid_Collected_01");
                ShowBoss();
                for (int i = 0; i < drillBottList.Count; i++)
                {
                    yield return new WaitForSeconds(waitTime);
                    drillBottList[i].SetShaftManager(Business.ManagerType.MovementSpeedBoost);
                }
            }
            else
            {
                _planetController.CurrentPlanet.businessConfig[myIndex].booster =
                    Business.ManagerType.UpgradeCostBoost;
                _planetController.CurrentPlanet.businessConfig[myIndex].automatic = true;

                AudioManager.instance.PlaySound("Droid_Collected_01");
                ShowBoss();
                for (int i = 0; i < drillBottList.Count; i++)
                {
                    yield return new WaitForSeconds(waitTime);
                    drillBottList[i].SetShaftManager(Business.ManagerType.UpgradeCostBoost);
                }
            }
        }
        else
        {
            Facade.I.Popups.ShowAlertPopup("You need more cash\n to hire a BOSS!", null, "OK");
        }
    }

    /// <summary>
    /// Compares total cash with the config's shaftManagerCost; cash exactly equal to the cost
    /// counts as affordable.
    /// </summary>
    private bool ManagerIsAffordToBuy()
    {
        return gameController.gameState.totalCash >= _planetController.CurrentPlanet.businessConfig[myIndex].shaftManagerCost;
    }

    /// <summary>
    /// True only when the booster is one of the three boss types; the automatic flag itself is not
    /// consulted.
    /// </summary>
    bool BusinessIsAutomaticOrBoosted()
    {
        if (_planetController.CurrentPlanet.businessConfig[myIndex].booster ==
            Business.ManagerType.DrillingSpeedBoost ||
            _planetController.CurrentPlanet.businessConfig[myIndex].booster ==
            Business.ManagerType.UpgradeCostBoost ||
            _planetController.CurrentPlanet.businessConfig[myIndex].booster ==
            Business.ManagerType.MovementSpeedBoost)
            return true;

        return false;
    }

    void EnableProfitPanel(GameObject panel, bool enable)
    {
        panel.SetActive(enable);
    }

    public void IncreaseShaftProfit()
    {
        // Each finished dig adds one load of the shaft capacity (the profit its bot shows) to the
        // shaft's waiting profit.
        _planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit += gameController.GetMineCapacityForNext(myIndex);

        // The label shows the accumulated waiting profit, not just the load just added.
        profitPerShaftLabel.text =
            NumberUtils.GetNumberString(_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit);

        EnableProfitPanel(shaftProfitPanel, true);
    }

    /// <summary>
    /// Moves the shaft's waiting profit onto the Odee and zeroes it; unlike ProvideShaftProfit it
    /// leaves fetchBotCurrentLoad alone. The panels are then recomputed, so the shaft panel hides
    /// and the Odee panel shows whenever the Odee holds anything.
    /// </summary>
    void IncreaseOdeeProfit()
    {
        if (_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit > 0)
        {
            odeeController.IncreasOdeeProfit(_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit);
        }

        _planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit = 0;
        profitPerShaftLabel.text = "0";
        shaftProfitPanel.SetActive(ProfitHasAmount(_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit));
        odeeController.EnableOdeeprofitPanel(ProfitHasAmount(odeeController.OdeeProfit));
        odeeController.ShowOdeeProfitPanel();
    }

    /// <summary>
    /// The launch pad must receive OdeeProfit before ResetOdeeProfit clears it, or it would add
    /// zero. Afterwards the Odee panel, label and total are cleared and the fetch bot load restarts
    /// at 0.
    /// </summary>
    void IncreaseLaunchPadProfit()
    {
        launchPad.IncreaseLaunchPadProfit(odeeController.OdeeProfit);
        launchPad.EnableLaunchPadProfitPanel(ProfitHasAmount(gameController.gameState.launchPadData.launchPadProfit));
        odeeController.EnableOdeeprofitPanel(false);
        odeeController.ResetOdeeProfitLabel();
        odeeController.ResetOdeeProfit();
        
        gameController.gameState.launchPadData.fetchBotCurrentLoad = 0;
    }

    /// <summary>
    /// Run once from Start to match each profit panel to the saved amounts; a panel shows only for
    /// a positive amount.
    /// </summary>
    private void CheckProfits()
    {
        shaftProfitPanel.SetActive(ProfitHasAmount(_planetController.CurrentPlanet.businessConfig[myIndex].shaftProfit));
        odeeController.EnableOdeeprofitPanel(ProfitHasAmount(odeeController.OdeeProfit));
        launchPad.EnableLaunchPadProfitPanel(ProfitHasAmount(launchPad.LaunchPadProfit));
    }


    bool ProfitHasAmount(double profit)
    {
        return profit > 0;
    }

    /// <summary>
    /// RefreshUI runs first, then buyAnother tries the purchase and reports success; a failure only
    /// plays the error sound. On success the tutorial may advance, the Odee is told when the shaft
    /// has just reached level 1, missing bots are spawned, the labels and bar are refreshed, the
    /// stored bonus coin is credited and the coin for the next purchase is recomputed.
    /// </summary>
    void buyBusiness()
    {
        RefreshUI();
        gameController.soundManager.PlayClickSound();
        var businessIsUnlockedNowOrPreviouslyUnlocked = gameController.buyAnother(myIndex);

        if (businessIsUnlockedNowOrPreviouslyUnlocked)
        {
            
            if (gameController.gameState.tutorialStep == GameController.TutorialStep.Upgrade_Mine && myIndex == 0)

            {
               gameController.NextTutorial(false);
            }

            if (gameController.gameState.tutorialStep == GameController.TutorialStep.Wait_For_Rocket && myIndex == 0)
            {
                gameController.ShowWaitForRocketTutorial(false);
            }

            // A level of exactly 1 after a successful purchase means this purchase opened the
            // shaft.
            if (gameController.GetMineBaseAmount(myIndex) == 1)
            {


                odeeController.IncreseIndexOfBusiness();
            }


            // No bots are spawned at bonus level Ten. Example: 5 miners and 3 listed bots give
            // drillBotsToAdd 2; the coroutine receives 3 because its loop starts at 1, and makes 2
            // clones.
            if (_planetController.CurrentPlanet.businessConfig[myIndex].bonusLevel !=
                Business.BonusLevel.Ten &&
                minersCount < gameController.GetMinersCount(myIndex))
            {
                int drillBotsToAdd = gameController.GetMinersCount(myIndex) - drillBottList.Count;
                StartCoroutine(CreateDrillBots(drillBotsToAdd + 1, m_WaitTimeForDrillBot));
            }
            
            
            gameController.soundManager.PlayPurchase();
         
            RefreshUINewAmount();
            RefreshUI();
            // The coin was stored by UpdateMineCoin before the purchase for the amount being
            // bought, so it is credited here and then recomputed for the next purchase.
            gameController.UpdateCoin(_planetController.CurrentPlanet.businessConfig[myIndex].coin);
            UpdateMineCoin();
        } else
        {
            gameController.soundManager.PlayErrorSound();
        }

        // Checked even after a failed purchase: once shaft 0 has at least 10 levels, the
        // Upgrade_Mine step is passed.
        if (gameController.gameState.tutorialStep == GameController.TutorialStep.Upgrade_Mine && myIndex == 0 &&
            gameController.GetMineBaseAmount(0) >= 10)
        {
            gameController.NextTutorial(false);
        }
    }

    /// <summary>
    /// Picks one of three states from the config. A normal shaft, or a special mine whose timer was
    /// started and has run out, becomes locked (unlocked for shaft 0) and sets wasReset so Update
    /// stops calling Reset. A special mine not yet started shows its start panel, and any other
    /// case shows the timer. The last two leave wasReset false, so Update calls Reset every frame,
    /// which is how a countdown reaching 0 turns into the normal branch on a later frame.
    /// </summary>
    public void Reset()
    {
        var business = _planetController.CurrentPlanet.businessConfig[myIndex];
        if (!business.specialMine || business.specialMine && business.specialMineUnlocked && business.specialMine &&
            business.specialMineUnlockTimeLeft <= 0)
        {
            wasReset = true;
            buttonWasDisabled = false;
            glintActive = false;
            wasLocked = true;
            locked.SetActive(true);
            unlocked.SetActive(false);
            specialMine.SetActive(false);
            timerContainer.SetActive(false);
            // Shaft 0 is open after every reset of this branch, so at least one shaft can be
            // worked.
            if (myIndex == 0)
            {
                wasLocked = false;
                locked.SetActive(false);
                unlocked.SetActive(true);
            }
        }
        else if (!business.specialMineUnlocked && business.specialMineUnlockTimeLeft > 0)
        {
            timerContainer.SetActive(false);
            specialMine.SetActive(true);
            locked.SetActive(false);
            unlocked.SetActive(false);
        }
        else
        {
            // isFirstTime makes sure the offline catch-up and the countdown coroutine start only
            // once while the shaft stays enabled. Without it, every Reset would start another
            // timer and subtract the elapsed time again.
            if (!isFirstTime)
            {
                isFirstTime = true;
                // Example: 3600 s left, the shaft disabled at unix time 1000 and enabled again at
                // 1600, so 600 s are taken off and 3000 remain; the unlock notification is
                // scheduled for that remaining time.
                _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft -=
                    (GameController.UnixTimeNow() - business.unlockStartTime);

                gameController.platformUtils.SetUnlockNotif(
                    _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft);

                StartCoroutine(TimeLeftCounter());
            }

            timerContainer.SetActive(true);
            specialMine.SetActive(false);
            locked.SetActive(false);
            unlocked.SetActive(false);
        }
    }

    /// <summary>
    /// Every enabled shaft subscribes to the ad result event, so each shaft hears each ad;
    /// adRequested narrows the handling to the shaft that asked.
    /// </summary>
    private void OnEnable()
    {
        AdsController.AdsManager.OnAdHandleResult += AdsHandler;
        // The disable stopped a running countdown, so the next Reset subtracts the time off and
        // starts it again.
        isFirstTime = false;
    }

    /// <summary>
    /// Unsubscribes, then stores the current unix time as unlockStartTime; Reset's timer branch
    /// subtracts the time since then after the next enable.
    /// </summary>
    private void OnDisable()
    {
            AdsController.AdsManager.OnAdHandleResult -= AdsHandler;

        _planetController.CurrentPlanet.businessConfig[myIndex].unlockStartTime = GameController.UnixTimeNow();
    }

    /// <summary>
    /// Shows the level and advances the bar within the current band. At max level the bar is full,
    /// the max-level panel replaces the upgrade panel and the method returns early. The first level
    /// swaps the locked panel for the unlocked one and marks justUnlocked; with zero levels nothing
    /// changes.
    /// </summary>
    public void RefreshUINewAmount()
    {
        if (gameController == null)
        {
            gameController = Singleton<GameController>.Instance;
        }

        int amount = gameController.GetMineBaseAmount(myIndex);


        if (amount >= DiggerJConstants.Constants.mineMaxLevel)
        {
            fillerBarAmount = 100f;
            currentMineLabel.text = "Mine " + (myIndex + 1);
            currentAmtLabel.text = "Level 800";
            amountBar.SetFillerSizeAsPercentage(100, false);

            isMaxLevel = true;

            SetMineMaxLevelPanelEnable(true);
            return;
        }

        if (amount > 0)
        {
            
            currentMineLabel.text = "Mine " + (myIndex + 1);
            currentAmtLabel.text = "Level " + amount;
            if (wasLocked)
            {
                wasLocked = false;
                locked.SetActive(false);
                unlocked.SetActive(true);
                justUnlocked = true;
            }

            counter = amount - previousIndex;

            if (currentUnlockIndex >= 0)
            {
                int mult = gameController.gameState.amountMultiplier;
                if (mult == 1)
                {
                    mult = 0;
                }


                float fillerDamount;
                // Up to level 10 the bar is the level times 10 percent, e.g. level 4 gives 40%;
                // above that it uses the levels past previousIndex at the band's rate.
                if (amount <= 10)
                {
                    fillerDamount = amount * fillerBarMultiplyer;
                }
                else
                {
                    fillerDamount = counter * fillerBarMultiplyer;
                }


                fillerBarAmount = fillerDamount;
                amountBar.SetFillerSizeAsPercentage(fillerDamount);


                // A fill of 100 or more means the band's end was reached. At level 10 the fill is
                // 100, but 10 is not past currentUnlockIndex 10, so the bar restarts at 0 and
                // SetBonusLevel(10) moves to the 10 to 25 band. Buying from 9 straight to 12 gives
                // 120 instead; 12 passes 10, so the band changes first and the bar restarts at 2 ×
                // 6.67 = 13.3.
                if (fillerDamount >= 100)
                {
                    //WE DUG THE SHAFT


                    fillerBarAmount = 0;


                    if (counter + previousIndex > currentUnlockIndex)
                    {
                        SetBonusLevel(amount);

                        counter = amount - previousIndex;
                        fillerDamount = counter * fillerBarMultiplyer;
                        fillerBarAmount = fillerDamount;
                        amountBar.SetFillerSizeAsPercentage(fillerDamount);
                        //this way we can capture the 11th, plus any others that we buy in one go! e.g 2 at a time
                        //correcting the filler bar amount
                    }
                    else
                    {
                        counter = 0;
                        fillerDamount = 0;
                        amountBar.SetFillerSizeAsPercentage(0);
                    }


                    amountBar.OnComplete();
                    amountBar.SetFillerSizeAsPercentage(fillerDamount);

                  


                    SetBonusLevel(amount);
                }


                amountBar.SetFillerSizeAsPercentage(fillerDamount); //this is included so it distributes the value!!
            }
        }
    }

    /// <summary>
    /// Maps a level to its band: end (currentUnlockIndex), start (previousIndex) and percent per
    /// level, which is 100 over the band width, e.g. 200 to 400 is 200 levels at 0.5% each. Below
    /// 10 only the end is set, so start and rate keep their earlier values; a level above 800
    /// matches no band and changes nothing.
    /// </summary>
    private void SetBonusLevel(int currentLevel)
    {
        //this order is important! C# CASES behave differently                     
        if (currentLevel < 10)
        {
            currentUnlockIndex = 10;
        }

        //CHECK THE BONUS LEVEL
        if (currentLevel >= 10 && currentLevel < 25)
        {
            currentUnlockIndex = 25;
            previousIndex = 10;
            fillerBarMultiplyer = 6.666666666666667f;
        }

        if (currentLevel >= 25 && currentLevel < 50

        )
        {
            currentUnlockIndex = 50;
            previousIndex = 25;
            fillerBarMultiplyer = 4f;
        }

        if (currentLevel >= 50 && currentLevel < 100)
        {
            currentUnlockIndex = 100;
            fillerBarMultiplyer = 2f;
            previousIndex = 50;
        }

        if (currentLevel >= 100 && currentLevel < 200)
        {
            currentUnlockIndex = 200;
            previousIndex = 100;
            fillerBarMultiplyer = 1f;
        }

        if (currentLevel >= 200 && currentLevel < 400)
        {
            currentUnlockIndex = 400;
            previousIndex = 200;
            fillerBarMultiplyer = .5f;
        }

        if (currentLevel >= 400 && currentLevel <= 800)
        {
            currentUnlockIndex = 800;
            previousIndex = 400;
            fillerBarMultiplyer = .25f;
        }
    }

    /// <summary>
    /// Recomputes the band from the current level and redraws the last stored fill; the fill itself
    /// is not recomputed.
    /// </summary>
    public void ResetFillerAmount()
    {
        var currentLevel = gameController.GetMineBaseAmount(myIndex);
        SetBonusLevel(currentLevel);
        amountBar.SetFillerSizeAsPercentage(fillerBarAmount);
        
    }

    /// <summary>
    /// Updates labels, prices and buttons from current cash and level. With no levels it shows the
    /// unlock price and enables the lock panel or the special mine button only when affordable and
    /// this is the next shaft in order. With levels it shows the upgrade count and price, toggles
    /// buyBtn on affordability changes and shows profit per load. Last, a special mine not yet
    /// started overrides which panel shows.
    /// </summary>
    public void RefreshUI()
    {
        
        // The hire popup is refreshed only while it is open for this shaft without a boss, so its
        // affordability stays current.
        if (!BusinessIsAutomaticOrBoosted() && hireManagerPopupShown)
        {
            Facade.I.Popups.UpdateHireManagerPopup(myIndex, _planetController.CurrentPlanet.businessConfig[myIndex].shaftManagerCost, BusinessIsAutomaticOrBoosted(), ManagerIsAffordToBuy(), null);

            
        }

        if (gameController == null)
        {
            gameController = Singleton<GameController>.Instance;
        }

        // An index outside businessConfig logs an error and stops the refresh.
        if (myIndex < 0 || myIndex >= _planetController.CurrentPlanet.businessConfig.Length)
        {
            UnityEngine.Debug.LogError("RefreshUI Exception - No Index" + myIndex);
            return;
        }

        int amount = gameController.GetMineBaseAmount(myIndex); //this gets the actual mineingShafts amount
        var totalCostArray = totalCost();
        double mineUpgradeCost = totalCostArray[0];
           

        int mineUpgradeAmount = (int) totalCostArray[1];
        

        if (amount == 0)
        {
            nameLabel.text = "UNLOCK SHAFT #" + (myIndex + 1); //locked
            double cost = _planetController.CurrentPlanet.businessConfig[myIndex].costPerCycle;

            buyTextLocked.text = NumberUtils.GetNumberString(cost);


            specialMineCostText.text =
                NumberUtils.GetNumberString(_planetController.CurrentPlanet.businessConfig[myIndex]
                    .specialMineUnlockCost);

            // Shafts open strictly in order: with 2 shafts unlocked only index 2 can be bought,
            // and only if its cost is at most total cash.
            if (cost <= gameController.gameState.totalCash &&
                myIndex - gameController.GetUnlockedShaftCount() == 0)
            {
                SetLockPanelEnable(true);
            }
            else
            {
                SetLockPanelEnable(false);
            }

            // specialMine is the GameObject field here, so this holds whenever that panel
            // reference is set; the special cost must be strictly below total cash, while the lock
            // panel accepts an equal amount.
            if (specialMine)
            {

                Color customColor;
                if (_planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockCost <
                    gameController.gameState.totalCash && myIndex - gameController.GetUnlockedShaftCount() ==
                    0)
                {
                    
                    specialMineButton.interactable = true;
                    specialMineMoneyBagImage.sprite = moneyBagSprites[0];
                    customColor = new Color(193f/ 255f, 1f, 118f / 255f,1);
                    specialMineCostText.color = customColor;

                }
                else
                {
                    specialMineButton.interactable = false;
                    specialMineMoneyBagImage.sprite = moneyBagSprites[1];
                    customColor = new Color(183/ 255f, 183f / 255f, 183f / 255f,1);
                    specialMineCostText.color = customColor;

                }
            }
            
        }
        else
        {
            if (locked.activeSelf)
            {
                locked.SetActive(false);
                unlocked.SetActive(true);
            }


            // Only a change of affordability, or the first refresh after unlocking, touches the
            // button, the popup and the tutorial.
            if (mineUpgradeCost > gameController.gameState.totalCash)
            {
                if (!buttonWasDisabled || justUnlocked)
                {
                    affordToUpgrade = false;
                    UpdateMineShaftPopup();
                    justUnlocked = false;
                    buttonWasDisabled = true;
                    buyBtn.interactable = false;
                }
            }
            else
            {
                if (buttonWasDisabled || justUnlocked)
                {
                    affordToUpgrade = true;
                    UpdateMineShaftPopup();
                    justUnlocked = false;
                    buttonWasDisabled = false;
                    buyBtn.interactable = true;
                    if (gameController.gameState.tutorialStep == GameController.TutorialStep.Upgrade_Mine && myIndex == 0)
                    { 
                       gameController.NextTutorial(false);
                    }
                }
            }


            

            buyAmtText.text = "x" + mineUpgradeAmount;

            // A cost of double.MaxValue or more shows Maxed! with no suffix; otherwise the number
            // and its suffix go to separate labels, and the same price also fills the locked and
            // special-mine cost texts.
            if (mineUpgradeCost >= double.MaxValue)
            {
                buyText.text = "Maxed!";
                buySuffixText.text = string.Empty;
            }
            else
            {
                specialMineCostText.text = NumberUtils.GetNumberString(mineUpgradeCost, false, true, 1000);
                buyTextLocked.text = NumberUtils.GetNumberString(mineUpgradeCost, false, true, 1000);
                buyText.text = NumberUtils.GetNumberString(mineUpgradeCost, false, true, 1000);
                buySuffixText.text = NumberUtils.GetNumberString(mineUpgradeCost, true, false, 1000);
            }


            profitLabel.text = UpdateProfitLabel();


            // At max level the button stays disabled whatever the cash.
            if (gameController.GetMineBaseAmount(myIndex) >= DiggerJConstants.Constants.mineMaxLevel)
            {
                buyBtn.interactable = false;
            }
        }

        if (_planetController.CurrentPlanet.businessConfig[myIndex].specialMine &&
            !_planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlocked)
        {
            locked.SetActive(false);
            unlocked.SetActive(false);

            specialMine.SetActive(true);
        }
    }

    public string UpdateProfitLabel()
    {
        return NumberUtils.GetNumberString(gameController.GetMineCapacityForNext(myIndex));
    }

    /// <summary>
    /// Slides the glint to x 250 over half a second, waits a full second, snaps it back to x -250
    /// and starts again. It is started by name so StopCoroutine("MoveGlint") in SetLockPanelEnable
    /// can end the chain.
    /// </summary>
    private IEnumerator MoveGlint()
    {
        var localPosition = glint.transform.localPosition;
        Vector3 newPos = new Vector3(-250f, localPosition.y, localPosition.z);

        glint.transform.DOLocalMoveX(250f, 0.5f);
        yield return new WaitForSeconds(1f);
        glint.transform.localPosition = newPos;

        // The glint restarts itself once per second until the panel is turned off. glintActive
        // stops a second chain from starting.
        StartCoroutine("MoveGlint");
    }

    /// <summary>
    /// Drives the locked panel's buy button, glint, money bag sprite and price colour together:
    /// sprite 0 with the affordable colour when enabled, sprite 1 with grey otherwise.
    /// </summary>
    private void SetLockPanelEnable(bool enable)
    {
        buyBtn2.interactable = enable;
        glintContainer.SetActive(enable);

        Color customColor;
        if (enable)
        {
            if (!glintActive)
            {
                glintActive = true;
                StartCoroutine("MoveGlint");
            }
            moneyBagImage.sprite = moneyBagSprites[0];
            customColor = new Color(193f/ 255f, 1f, 118f / 255f,1);
            buyTextLocked.color = customColor;

        }
        else
        {
            glintActive = false;
            StopCoroutine("MoveGlint");
            moneyBagImage.sprite = moneyBagSprites[1];
            customColor = new Color(183/ 255f, 183f / 255f, 183f / 255f,1);
            buyTextLocked.color = customColor;

        }
    }

    /// <summary>
    /// Only ever clears affordToUpgrade, and only at max level; RefreshUI is what sets it true
    /// again.
    /// </summary>
    private void UpdateUpgradeButton()
    {
        if (gameController.GetMineBaseAmount(myIndex) >= DiggerJConstants.Constants.mineMaxLevel)
        {
            affordToUpgrade = false;
        }
    }

  




    /// <summary>
    /// This gets just the total cost regardless if it changes or not
    /// </summary>
    /// <returns></returns>
    private double[] totalCost()
    {
        // Returns {cost, count}. amountMultiplier 0 means Max: it prices numCanAfford levels, or
        // one level when none is affordable, so a price is always shown; any other multiplier,
        // e.g. 10, prices that many levels through getCostForNext. At max level the count becomes
        // 0 while the cost is kept.
        double[] totalCostArray = new double[2];
        double mineUpgradeCost;
        int mineUpgradeAmount;

        double multiplier = _planetController.CurrentPlanet.businessConfig[myIndex].costForNext;

        if (gameController.gameState.amountMultiplier ==
            0) //getting max so we ignore mulitiplier and use numCanAfford 
        {
            int canAfford = _planetController.CurrentPlanet.businessConfig[myIndex].numCanAfford;
            if (canAfford == 0) //we might end up with zero if we can't afford at least one
            {
                canAfford = 1;
                mineUpgradeCost = gameController.getCostForNext(myIndex, 1);
                mineUpgradeAmount = canAfford;
            }
            else
            {
                mineUpgradeAmount = canAfford;
                mineUpgradeCost = gameController.getCostForNext(myIndex, canAfford);
            }
        }
        else
        {
            mineUpgradeAmount = gameController.gameState.amountMultiplier;
            mineUpgradeCost = gameController.getCostForNext(myIndex, mineUpgradeAmount);
        }

        if (gameController.GetMineBaseAmount(myIndex) >= DiggerJConstants.Constants.mineMaxLevel)
        {
            mineUpgradeAmount = 0;
        }
        
        

        totalCostArray[0] = mineUpgradeCost;
        totalCostArray[1] = mineUpgradeAmount;

        return totalCostArray;
    }

    /// <summary>
    /// Each of these two helpers runs totalCost again, so asking for cost and count computes it
    /// twice.
    /// </summary>
    private double GetMineUpgradeCost()
    {
        double[] totalCostArray = totalCost();
        return totalCostArray[0];
    }

    private int GetMineUpgradeAmount()
    {
        double[] totalCostArray = totalCost();
        return (int) totalCostArray[1];
    }

    /// <summary>
    /// Prices the upgrade like totalCost, except that a nonzero multiplier is used as is, refreshes
    /// the stored coin unless buying single levels, then opens the mine info popup with current and
    /// after-upgrade stats. Its callback clears showMinePopup on OK, or buys and refreshes the
    /// popup on Upgrade.
    /// </summary>
    IEnumerator OnShaftButtonClicked()
    {
        //We need to get the cost for the number we can buy, (i.e if we are using Max, of course numCanAfford

        //this is so if the user opens the panel it will get the constant that suits
        showMinePopup = true;
        int amountMultiplyer = gameController.GetAmountMultiplier();
        {
            double mineUpgradeCost;
            int mineUpgradeAmount;


            //INITIAL OPEN OF THE SHAFT
            //SHOW MINE POPUP
            if (amountMultiplyer != 0)
            {
                mineUpgradeCost = gameController.getCostForNext(myIndex, amountMultiplyer);
                mineUpgradeAmount = amountMultiplyer;
            }
            else
            {
                // Max mode falls back to totalCost, which handles the case of no affordable level.
                mineUpgradeCost = GetMineUpgradeCost();
                mineUpgradeAmount = GetMineUpgradeAmount();
            }


            if (amountMultiplyer != 1)
            {
                UpdateMineCoin();
            }

            UpdateUpgradeButton();

            Facade.I.Popups.ShowMineInfoPopup(
                myIndex,
                fillerBarAmount,
                currentAmtLabel.text,
                gameController.GetBonusCoinUpgrade(gameController.GetMineBaseAmount(myIndex), mineUpgradeAmount),
                NumberUtils.GetNumberString(mineUpgradeCost, false, true, 1000),
                buySuffixText.text,
                mineUpgradeAmount,
                ExtractionPerSec(myIndex),
                ExtractionPerSecUpgrade(myIndex), //extractionPerSec
                gameController.GetMinersCount(myIndex),
                 MinersCountUpgrade(myIndex), 
                 Math.Round(gameController.GetMinersWalkSpeedForNext(myIndex), 2),
                  Math.Round(gameController.GetMinersWalkSpeedUpgrade(myIndex, mineUpgradeAmount), 2),
                Math.Round(gameController.GetMineCapacityForNext(myIndex), 2),
                Math.Round(gameController.GetMineCapacityUpgrade(myIndex, mineUpgradeAmount), 2),
                  MinerExtractionPerSec(myIndex),
                MinerExtractionPerSecUpgrade(myIndex),
                affordToUpgrade,
                isMaxLevel, (result =>
                {
                    switch (result)
                    {
                        case MineInfoPopup.Result.OkButton:
                            showMinePopup = false;
                            break;
                        case MineInfoPopup.Result.UpgradeButton:
                            buyBusiness();
                            UpdateUpgradeButton();
                            UpdateMineShaftPopup();

                            break;
                    }
                }));


            //END OF SHOWMINEPOPUP
       
            
            //THIS CODE IS BEHIND THE PANEL NOW SO WE JUST NEED TO UPDATE IT
            
                yield return new WaitForSeconds(.1f); //this is important, it gives the panel time to open and call its OnEnable
        }

                UpdateMineShaftPopup();
    }

    /// <summary>
    /// Sends the same stats as OnShaftButtonClicked to the already open popup, without a callback;
    /// RefreshUI calls it when affordability changes and the upgrade callback after each purchase.
    /// </summary>
    private void UpdateMineShaftPopup()
    {
        double mineUpgradeCost;
        int mineUpgradeAmount;
        int amountMultiplyer = gameController.GetAmountMultiplier();

        if (amountMultiplyer != 0)
        {
            mineUpgradeCost = gameController.getCostForNext(myIndex, amountMultiplyer);
            mineUpgradeAmount = amountMultiplyer;
        }
        else
        {
            mineUpgradeCost = GetMineUpgradeCost();
            mineUpgradeAmount = GetMineUpgradeAmount();
        }


        Facade.I.Popups.UpdateMineInfoPopup(
                myIndex,
                fillerBarAmount,
                currentAmtLabel.text,
                gameController.GetBonusCoinUpgrade(gameController.GetMineBaseAmount(myIndex), mineUpgradeAmount),
                NumberUtils.GetNumberString(mineUpgradeCost, false, true, 1000),
                buySuffixText.text,
                mineUpgradeAmount,
                ExtractionPerSec(myIndex),
                ExtractionPerSecUpgrade(myIndex), //extractionPerSec has a different uppgrade method to the others
                gameController.GetMinersCount(myIndex),
                 MinersCountUpgrade(myIndex),
                 Math.Round(gameController.GetMinersWalkSpeedForNext(myIndex), 2),
                 Math.Round(gameController.GetMinersWalkSpeedUpgrade(myIndex, mineUpgradeAmount), 2),
               Math.Round(gameController.GetMineCapacityForNext(myIndex), 2),
               Math.Round(gameController.GetMineCapacityUpgrade(myIndex, mineUpgradeAmount), 2),
                 MinerExtractionPerSec(myIndex),
                MinerExtractionPerSecUpgrade(myIndex),
                affordToUpgrade,
                isMaxLevel);
    }

    /// <summary>
    /// Stores in the config the bonus coin the next upgrade would give, from the current level and
    /// the count chosen by totalCost; buyBusiness credits this stored value after a successful
    /// purchase.
    /// </summary>
    private void UpdateMineCoin()
    {
        _planetController.CurrentPlanet.businessConfig[myIndex].coin =
            gameController.GetBonusCoinUpgrade(gameController.GetMineBaseAmount(myIndex), GetMineUpgradeAmount());
    }

    /// <summary>
    /// Both the level and the upgrade count come from this shaft's own myIndex, not from id.
    /// </summary>
    private int MinersCountUpgrade(int id)
    {
        int minersCount = gameController.GetMinersCountUpgrade(
            gameController.GetMineBaseAmount(myIndex),
            GetMineUpgradeAmount());
        
        return minersCount;
    }



    private double ExtractionPerSec(int id)
    {
        double extractionSec = gameController.GetExtractionPerSec(id);
        return Math.Round(extractionSec, 2);
    }

    /// <summary>
    /// The upgrade count follows totalCost's rule: Max mode uses numCanAfford, or 1 when that is 0,
    /// otherwise the multiplier. The result is rounded to 2 decimals for display.
    /// </summary>
    private double ExtractionPerSecUpgrade(int id)
    {
        int amount = 1;

        if (gameController.gameState.amountMultiplier ==
            0) //getting max so we ignore mulitiplier and use numCanAfford 
        {
            int canAfford = _planetController.CurrentPlanet.businessConfig[id].numCanAfford;
            if (canAfford != 0) //we might end up with zero if we can't afford at least one
            {
                amount = canAfford;
            }
        }
        else
        {
            amount = gameController.gameState.amountMultiplier;
        }

        return Math.Round(gameController.GetExtractionPerSecUpgrade(id, amount), 2);
    }

    /// <summary>
    /// The configured bot capacity as text, using the default ToString format.
    /// </summary>
    private string DrillBotCapacity(int id)
    {
        return _planetController.CurrentPlanet.businessConfig[id].capacity.ToString();
    }

    private double MinerExtractionPerSec(int id)
    {
        double minerExtractionSec = gameController.GetExtractionPerSecOfMiner(id); 
        return Math.Round(minerExtractionSec, 2);
    }

    /// <summary>
    /// Same count rule as ExtractionPerSecUpgrade, applied to a single miner's rate.
    /// </summary>
    private double MinerExtractionPerSecUpgrade(int id)
    {
        int amount = 1;
        if (gameController.gameState.amountMultiplier ==
            0) //getting max so we ignore mulitiplier and use numCanAfford 
        {
            int canAfford = _planetController.CurrentPlanet.businessConfig[id].numCanAfford;
            if (canAfford != 0) //we might end up with zero if we can't afford at least one
            {
                amount = canAfford;
            }
        }
        else
        {
            amount = gameController.gameState.amountMultiplier;
        }

        return Math.Round(gameController.GetExtractionPerSecOfMinerUpgrade(id, amount), 2);
    }



    private void OnShaftClick()
    {
        if (unlocked.activeInHierarchy)
        {
            StartCoroutine(OnShaftButtonClicked());
        }
    }

    /// <summary>
    /// Opens the hire popup with the price, whether a boss exists and whether it is affordable.
    /// Each Buy choice logs an event and starts the delayed BuyBot; Cancel during shaft 0's
    /// Get_Boss step brings the hint back. hireManagerPopupShown spans the popup's lifetime so
    /// RefreshUI can update it meanwhile.
    /// </summary>
    public void OnGetBossClicked()
    {
        //this method is used as from code to keep it DRY

        bossTutorial.SetActive(false);
        gameController.platformUtils.SendEvent("Show Boss Popup", "mine", string.Empty + myIndex);
        hireManagerPopupShown = true;
        Facade.I.Popups.ShowHireManagerPopup(myIndex,
            _planetController.CurrentPlanet.businessConfig[myIndex].shaftManagerCost, BusinessIsAutomaticOrBoosted(),
            ManagerIsAffordToBuy(), (result =>
            {
                switch (result)
                {
                    case HireManagerPopup.Result.Buy1:
                        gameController.platformUtils.SendEvent("Boss 1", "mine",
                            string.Empty + myIndex);
                        StartCoroutine(BuyBot(1, m_WaitTimeForDrillBot));
                        break;
                    case HireManagerPopup.Result.Buy2:
                        gameController.platformUtils.SendEvent("Boss 2", "mine",
                            string.Empty + myIndex);
                        StartCoroutine(BuyBot(2, m_WaitTimeForDrillBot));
                        break;
                    case HireManagerPopup.Result.Buy3:
                        gameController.platformUtils.SendEvent("Boss 3", "mine",
                            string.Empty + myIndex);
                        StartCoroutine(BuyBot(3, m_WaitTimeForDrillBot));
                        break;
                    case HireManagerPopup.Result.Cancel:
                       
                        if (gameController.gameState.tutorialStep == GameController.TutorialStep.Get_Boss && myIndex == 0)
                        {
                            
                            ShowBossTutorial(true);
                        }

                        break;
                    default:
                        break;
                }

                // The popup has closed: RefreshUI leaves it alone.
                hireManagerPopupShown = false;
                
            }));
    }

    private void OnWatchVideoButtonClicked()
    {
        gameController.platformUtils.SendEvent("Watch Video Mine Speedup", null, null);
        // Set before ShowAd so that AdsHandler on this shaft, and no other, acts on the result.
        adRequested = true;
        AdsController.ShowAd();
    }

    /// <summary>
    /// Paying coins sets the time left to 0 and schedules the unlock notification; the running
    /// TimeLeftCounter then sees 0 and hides the timer, and Reset completes the unlock. Without
    /// enough coins the shop opens instead.
    /// </summary>
    private void OnBuySpecialMineWithCoinButtonClicked()
    {
        if (CheckAffordToUnloCkMineWithCoins())
        {
            gameController.platformUtils.SendEvent("Buy Special Mine", "mine",
                string.Empty + myIndex);
            gameController.UpdateCoin(-GetCoinCountToBuySpecialMine());
            _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft = 0;
            gameController.platformUtils.SetUnlockNotif(0, true);
        }
        else
        {
            gameController.ShowShopStorePopup();
        }
    }

    /// <summary>
    /// Share of the full unlock time still left, in percent, e.g. 1800 s left of 7200 gives 25.
    /// </summary>
    private double GetSpecialmineUnlockTimeLeftPercentage()
    {
        double percentage = (100 * _planetController.CurrentPlanet
                                 .businessConfig[myIndex].specialMineUnlockTimeLeft) /
                             DiggerJConstants.Constants.specialMinesUnlockTime[myIndex];
        return percentage;
    }

    /// <summary>
    /// The coin price scales with time left, e.g. 1000 coins at 25% left gives 250. A price of 10
    /// or less becomes 10; above 20000 the coin button is hidden and 0 returned. The visibility
    /// change is a side effect of each call, including each tick of TimeLeftCounter.
    /// </summary>
    private int GetCoinCountToBuySpecialMine()
    {
        int coinCount =
            Convert.ToInt32(
                _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockCoinCount *
                GetSpecialmineUnlockTimeLeftPercentage() / 100);

        if (coinCount <= 10)
        {
            return 10;
        }

        if (coinCount > 20000)
        {
            SetBuySpecialMineWithCoinButtonVisible(false);
            return 0;
        }

        SetBuySpecialMineWithCoinButtonVisible(true);
        return coinCount;
    }

    private bool CheckAffordToUnloCkMineWithCoins()
    {
        if (GetCoinCountToBuySpecialMine() <= gameController.gameState.totalCoin)
        {
            return true;
        }

        return false;
    }

    private void SetBuySpecialMineWithCoinButtonVisible(bool visible)
    {
        buySpecialMineWithCoinButton.gameObject.SetActive(visible);
    }

    private void SetMineMaxLevelPanelEnable(bool enable)
    {
        mineUpgradePanel.SetActive(!enable);
        mineMaxLevelPanel.SetActive(enable);
    }

    /// <summary>
    /// Subtracts 1800 s, i.e. 30 minutes; the time may drop below 0, in which case the notification
    /// is set as unlocked now.
    /// </summary>
    private void DecreaseUnlockTimeWith30Min()
    {
        _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft -= 1800;
        if (_planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft <= 0)
        {
            gameController.platformUtils.SetUnlockNotif(0, true);
        }
        else
        {
            gameController.platformUtils.SetUnlockNotif(
                _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft);
        }
    }

    /// <summary>
    /// Ignores results for ads this shaft did not request and clears the flag before acting, so one
    /// request is handled once. Only a finished ad shortens the timer.
    /// </summary>
    private void AdsHandler(ShowResult result)
    {
        if (!adRequested)
            return;
        adRequested = false;
        switch (result)
        {
            case ShowResult.Finished:
                DecreaseUnlockTimeWith30Min();
                UnityEngine.Debug.Log("Video completed - Offer a reward to the player");
                break;
            case ShowResult.Skipped:
                UnityEngine.Debug.Log("Video was skipped - Do NOT reward the player");
                break;
            case ShowResult.Failed:
                UnityEngine.Debug.Log("Video failed to show");
                break;
        }
    }

    /// <summary>
    /// One tick per second: refreshes the coin price and the coin button's sprite by affordability,
    /// takes 1 s off, formats the remaining time, waits and starts itself again. At 0 or below it
    /// hides the timer and ends the chain.
    /// </summary>
    private IEnumerator TimeLeftCounter()
    {
        if (_planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft <= 0)
        {
            timerContainer.SetActive(false);
            yield break;
        }

        buySpecialMineWithCoinText.text =
            (GetCoinCountToBuySpecialMine()).ToString();

        if (CheckAffordToUnloCkMineWithCoins())
        {
            buySpecialMineWithCoinButton.image.sprite = buySpecialMineWithCoinButton.spriteState.pressedSprite;
        }
        else
        {
            buySpecialMineWithCoinButton.image.sprite = buySpecialMineWithCoinButton.spriteState.disabledSprite;
        }

        // The decrement comes after the price is computed, so the shown coin price trails the time
        // by one tick.
        _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlockTimeLeft -= 1;
        
        // At or above one day (86400 s) the time is shown with its days.
        if (_planetController.CurrentPlanet
                .businessConfig[myIndex].specialMineUnlockTimeLeft >= DiggerJConstants.Constants.dayInSeconds)
        {
            timeLeftToUnlockText.text = NumberUtils.TimeFormat(_planetController.CurrentPlanet
                .businessConfig[myIndex].specialMineUnlockTimeLeft, true);
        }
        else
        {
            timeLeftToUnlockText.text = NumberUtils.TimeFormat(_planetController.CurrentPlanet
                .businessConfig[myIndex].specialMineUnlockTimeLeft, false);
        }

        yield return new WaitForSeconds(1f);

        StartCoroutine(TimeLeftCounter());
    }

    /// <summary>
    /// Finds the controllers before Init needs them, resets the bar rate to 10% per level and wires
    /// the shaft, ad, boss and coin buttons; the buy buttons are wired in Start.
    /// </summary>
    private void Awake()
    {
        if (_planetController == null)
        {
            _planetController = FindObjectOfType<PlanetController>();
        }

        AdsController = FindObjectOfType<AdsController>();

        Init();
        
        fillerBarMultiplyer = 10;

        shaftButtons.ForEach(button => { button.onClick.AddListener(OnShaftClick); });

        watchAdButton.onClick.AddListener(OnWatchVideoButtonClicked);
        getBossButton.onClick.AddListener(OnGetBossClicked);
        buySpecialMineWithCoinButton.onClick.AddListener(OnBuySpecialMineWithCoinButtonClicked);
    }


    /// <summary>
    /// Syncs profit panels with saved amounts, registers the Odee callback, wires the buy and
    /// special mine buttons, and caches the boss cost and miner count.
    /// </summary>
    void Start()
    {
        CheckProfits();
        CollectCash();

        buyBtn.onClick.AddListener(() =>
        {
            // When buying more than one level, or Max, the stored coin is recomputed first so
            // buyBusiness credits the coin for the batch actually bought.
            if (gameController.GetAmountMultiplier() != 1)
            {
                UpdateMineCoin();
            }

            buyBusiness();
        });

        buyBtn2.onClick.AddListener(() =>
        {
            if (gameController.GetAmountMultiplier() != 1)
            {
                UpdateMineCoin();
            }

            buyBusiness();
        });

        // Starting the special mine hides its panel, shows the timer and records the start time;
        // on a later frame Reset's timer branch subtracts the near-zero elapsed time and starts
        // TimeLeftCounter.
        specialMineButton.onClick.AddListener(() =>
        {
            specialMine.SetActive(false);
            locked.SetActive(false);
            timerContainer.SetActive(true);
            _planetController.CurrentPlanet.businessConfig[myIndex].unlockStartTime = GameController.UnixTimeNow();
            _planetController.CurrentPlanet.businessConfig[myIndex].specialMineUnlocked = true;
        });


        RectTransform r = GetComponent<RectTransform>();
        originalY = r.anchoredPosition.y;

        shaftManagerCost = _planetController.CurrentPlanet.businessConfig[myIndex].shaftManagerCost;

        minersCount = gameController.GetMinersCount(myIndex);

    }

    /// <summary>
    /// Bot gating runs every frame even before the game has loaded; Reset waits for loaded and then
    /// repeats each frame until its normal branch sets wasReset.
    /// </summary>
    void Update()
    {
        CheckBusinessLocked();

        if (gameController == null) {
            gameController = Singleton<GameController>.Instance;
        }
        if (!gameController.loaded)
        {
            return;
        }

        if (!wasReset)
        {
            Reset();
        }
    }
}
