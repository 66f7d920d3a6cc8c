using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DiggerJConstants;

/// <summary>
/// The idle mining game's controller: it loads and saves the game state with the planets, builds
/// the shafts of the current planet, holds the economy (costs, capacities, speeds, bonus coins,
/// the launch pad and its rockets), moves cash and coins, and steps the tutorial.
/// </summary>
public class GameController : Singleton<GameController>
{
    public const string VERSION = "1.0.0";
    public static bool DEVELOPMENT = false;
    public static bool LANDSCAPE;
    public static bool SPECIAL_EVENT;

    public delegate void GameEvent();

    // Raised when a planet starts loading: the Odee, the pod and the player reset.
    public static event GameEvent ShowLoadingPanelEvent;
    // Raised once the shafts are built: the Odee starts its rounds.
    public static event GameEvent StartOdeeMoveDelegate;

    /// <summary>
    /// 0 (no name) is a new game whose tutorial has not started; the pod's landing starts it.
    /// </summary>
    public enum TutorialStep
    {
        Welcome = 1,
        Digger_Bot,
        Digger_Bot2,
        Wait_For_Rocket,
        Upgrade_Mine,
        Get_Boss,
        Next_Mine,
        Upgrade_Launchpad,
        Done
    }

    public enum LeaderBoardType
    {
        TotalCash
    }

    public GameState gameState;
    public PlatformUtils platformUtils;
    public SoundManager soundManager;
    public HighGUI gui;
    public List<BusinessUI> Businesses = new List<BusinessUI>();

    public bool loaded;
    public bool paused;
    public bool syncComplete;
    public bool syncError;
    // Set when cash or coins change: prices, buttons and the launch pad are refreshed next frame.
    public bool moneyChanged;

    [SerializeField] private PlanetController planetController;
    [SerializeField] private BusinessUI businessPrefab;
    [SerializeField] private Transform businessContainer;
    [SerializeField] private BusinessPanelController businessPanel;
    [SerializeField] private BottomUI bottomUI;
    [SerializeField] private LaunchPad launchPad;
    [SerializeField] private LaunchPadController launchPadController;
    [SerializeField] private LaunchPadTimerController launchPadTimer;
    [SerializeField] private LandingRocket landingRocket;
    [SerializeField] private OdeeController odee;
    [SerializeField] private GameObject introRocket;
    [SerializeField] private Pod pod;
    [SerializeField] private BonusLevelController bonusLevels;

    // Seconds the intro rocket flies before the pod comes down on its own.
    private const float IntroTime = 5f;
    private bool rocketsStarted;
    private bool firstStart = true;

    public static double UnixTimeNow()
    {
        return (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    public int CurrentPlanetId
    {
        get { return gameState.currentPlanetId; }
    }

    public int PlanetIndex
    {
        get { return planetController.CurrentPlanet.planetMineAnimationIndex; }
    }

    public int CurrentPlanetBoosterMultiplier
    {
        get { return planetController.GetCurrentPlanetBoosterMultiplier(CurrentPlanetId); }
    }

    private LaunchPadData Pad
    {
        get { return gameState.launchPadData; }
    }

    private Business Mine(int index)
    {
        return planetController.CurrentPlanet.businessConfig[index];
    }

    #region Start, save and load

    /// <summary>
    /// Loads the save (or starts a new game) and the current planet before the other objects
    /// start, since the Odee and the shafts read them from their Start on.
    /// </summary>
    private void Awake()
    {
        Facade.I.Initialize();
        gameState = PersistancePays.Load() ?? new GameState();
        // The cloud is asked for the player's data too (an error until the login has answered).
        platformUtils.GetUserDataPF();
        platformUtils.GameServicesSignOn();
        List<PlanetConfigurator> configs = planetController.PlanetConfigs;
        if (!string.IsNullOrEmpty(gameState.planetConfigJSON))
        {
            // The saved planets replace the configs' data, so both keep pointing at one object.
            List<PlanetInfo> saved = PersistancePays.DecodePlanetConfigs(gameState.planetConfigJSON);
            for (int i = 0; i < saved.Count && i < configs.Count; i++)
            {
                configs[i].PlanetInfo = saved[i];
                configs[i].businessConfig.business = saved[i].businessConfig;
            }
        }
        planetController.Planets = new List<PlanetInfo>();
        foreach (PlanetConfigurator config in configs)
        {
            planetController.Planets.Add(config.PlanetInfo);
        }
        planetController.ConfiguratePlanetButtons();
        LoadPlanet(configs[gameState.currentPlanetId].PlanetInfo, configs[gameState.currentPlanetId]);
        launchPadController.showLaunchPadPopupEvent += () => LaunchPadInfo(true);
        launchPadController.onUpgradeLaunchPadEvent += UpgradeLaunchPad;
        bottomUI.SetHandler(OnBottomUI);
        if (gameState.tutorialStep != GameState.TUTORIAL_START_GAME)
        {
            introRocket.SetActive(false);
            pod.gameObject.SetActive(false);
        }
    }

    // The saved sound settings apply before the planet is built.
    private void Start()
    {
        platformUtils.LoadExtraItemsAndSetupNotifications();
        AudioManager.instance.SetMuteMixerVolume("musicVolume", gameState.audioOn);
        AudioManager.instance.SetMuteMixerVolume("sfxVolume", gameState.sfxOn);
        Facade.I.Audio.GameBeginsSound();
        Initialize();
    }

    // Saved here and, once logged in, to the cloud.
    public void SaveGame()
    {
        gameState.stopTime = UnixTimeNow();
        planetController.CurrentPlanet.stopTime = gameState.stopTime;
        PersistancePays.Save(gameState, planetController.Planets);
        platformUtils.SetUserDataPF();
    }

    private void OnApplicationPause(bool pause)
    {
        paused = pause;
        if (pause)
        {
            SaveGame();
        }
    }

    private void OnApplicationQuit()
    {
        SaveGame();
    }

    /// <summary>
    /// Makes the planet current: its shafts, launch-pad level and art.
    /// </summary>
    public void LoadPlanet(PlanetInfo planet, PlanetConfigurator configs)
    {
        if (planetController.CurrentPlanet != null && planetController.CurrentPlanet != planet)
        {
            planetController.CurrentPlanet.stopTime = UnixTimeNow();
        }
        BeginLoading();
        planetController.CurrentPlanet = planet;
        planetController.CurrentPlanetConfigs = configs;
        gameState.currentPlanetId = planet.planetId;
        Pad.baseAmount = Math.Max(1, planet.launchPadLevel);
        Pad.rocketSpeed = RocketSpeedAt(Pad.baseAmount);
        gui.ChangeUndergroundSprite(configs.underGround, configs.ground, configs.sky);
    }

    public void BeginLoading()
    {
        loaded = false;
        if (ShowLoadingPanelEvent != null)
        {
            ShowLoadingPanelEvent();
        }
    }

    /// <summary>
    /// Builds one shaft a mine of the current planet, then starts the HUD, the rockets and the
    /// Odee.
    /// </summary>
    public void Initialize()
    {
        loaded = false;
        foreach (BusinessUI business in Businesses)
        {
            Destroy(business.gameObject);
        }
        Businesses.Clear();
        BusinessUI.businessXPositions.Clear();
        for (int i = 0; i < GetTotalMines(); i++)
        {
            BusinessUI business = Instantiate(businessPrefab, businessContainer);
            business.name = "Shaft" + (i + 1);
            business.Initialize(i, Constants.mineXPositions[i]);
            Businesses.Add(business);
            business.CheckShafMinersCountAddDrillButts();
        }
        gui.Init();
        if (!rocketsStarted)
        {
            rocketsStarted = true;
            launchPadTimer.SetTimerHandler(OnRocketTimer);
            landingRocket.SetFlyHandler(OnRocket);
            launchPadTimer.Initialize(3f * (float)Pad.rocketSpeed);
        }
        launchPadTimer.UpdateRotationTime((float)Pad.rocketSpeed);
        launchPad.UpdateLaunchPadPanel();
        launchPad.EnableLaunchPadProfitPanel(Pad.launchPadProfit > 0);
        loaded = true;
        moneyChanged = true;
        StartCoroutine(AfterLoad());
    }

    /// <summary>
    /// A frame later, once each shaft has shown its locked or unlocked view: levels and prices,
    /// the Odee's round, then (on the first start) the tutorial or the intro, the privacy consent
    /// and the earnings while away.
    /// </summary>
    private IEnumerator AfterLoad()
    {
        yield return null;
        List<float> positions = new List<float>();
        foreach (BusinessUI business in Businesses)
        {
            business.RefreshUINewAmount();
            business.RefreshUI();
            positions = business.AddUnlockedBusinessXPositions();
        }
        odee.InitializeBusinessPositions(positions, GetUnlockedShaftCount(), 3f * (float)Pad.rocketSpeed);
        if (StartOdeeMoveDelegate != null)
        {
            StartOdeeMoveDelegate();
        }
        if (!firstStart)
        {
            yield break;
        }
        firstStart = false;
        // The consent is answered before any other popup can take its place.
        if (!gui.showedPrivacy)
        {
            gui.ShowPrivacyPopup();
            yield return new WaitUntil(() => gui.showedPrivacy);
        }
        if (gameState.tutorialStep == GameState.TUTORIAL_START_GAME)
        {
            StartCoroutine(PlayIntro());
        }
        else
        {
            gui.OpenTutorial();
        }
        WelcomeBack();
    }

    /// <summary>
    /// The intro rocket flies off with the pod, which then lands; its landing starts the tutorial.
    /// </summary>
    private IEnumerator PlayIntro()
    {
        yield return new WaitForSeconds(IntroTime);
        introRocket.SetActive(false);
        yield return StartCoroutine(pod.StartFly());
    }

    /// <summary>
    /// Pays what the planet earned idle while the game was closed (two minutes at least), shown
    /// in the welcome-back popup; doubled when the player watches an ad there.
    /// </summary>
    private void WelcomeBack()
    {
        // Boosters count the time away down and tick on.
        for (int i = 0; i < planetController.Planets.Count; i++)
        {
            planetController.GetCurrentPlanetRedyToCollectCash(i);
        }
        double away = UnixTimeNow() - gameState.stopTime;
        double earned = planetController.CurrentPlanet.totalExtractionPerSec * away * gameState.idleCashMultiplier;
        if (gameState.stopTime <= 0 || away <= 120 || earned <= 0)
        {
            return;
        }
        Facade.I.Popups.ShowWelcomeBackPopup(planetController.CurrentPlanet.name, away, earned, result =>
        {
            UpdateCash(result == WelcomeBackPopup.Result.MultilpyEarning ? earned * 2 : earned);
        });
    }

    /// <summary>
    /// Starts over: a fresh state is saved and the scene loads again.
    /// </summary>
    public void FullResetGame()
    {
        loaded = false;
        gameState = new GameState();
        PersistancePays.Save(gameState);
        Application.LoadLevel(Application.loadedLevelName);
    }

    #endregion

    #region Cash and coins

    /// <summary>
    /// Adds (or takes, when negative) cash; earned income also counts toward the planet's earnings.
    /// </summary>
    public void UpdateCash(double amount, bool earned = true)
    {
        gameState.totalCash += amount;
        if (earned && amount > 0)
        {
            gameState.lifetimeEarnings += amount;
            planetController.CurrentPlanet.planetEarnedSoFar += amount;
        }
        moneyChanged = true;
    }

    // Coins are kept in the cloud's TC currency too, unless they came from there (a purchase
    // without bonus coins changes nothing there).
    public void UpdateCoin(int amount, bool fromCloud = false)
    {
        gameState.totalCoin += amount;
        if (amount > 0)
        {
            gameState.lifetimeGold += amount;
        }
        if (!fromCloud && amount != 0)
        {
            platformUtils.UpdateCurrencyPF(amount);
        }
        moneyChanged = true;
    }

    // The test panel's cheats: ten times the cash (a million at least), a hundred coins.
    public void UpdateCashFromToolBoxMenu()
    {
        UpdateCash(Math.Max(gameState.totalCash * 10, 1e6), false);
    }

    public void UpdateCoinFromToolBoxMenu()
    {
        UpdateCoin(100);
    }

    // Bought in the shop: live income (the rockets' cash) or idle income doubled.
    public void AddCashMultiplier()
    {
        gameState.cashMultiplier *= 2;
    }

    public void AddIdleCashMultiplier()
    {
        gameState.idleCashMultiplier *= 2;
    }

    public int GetAmountMultiplier()
    {
        return gameState.amountMultiplier;
    }

    /// <summary>
    /// The buy-amount button: x1, x10, x100, then Max (0: as many levels as the cash buys).
    /// </summary>
    public void ChangeAmountMultiplier()
    {
        int[] steps = { 1, 10, 100, 0 };
        gameState.amountMultiplier = steps[(Array.IndexOf(steps, gameState.amountMultiplier) + 1) % steps.Length];
        soundManager.PlayClickSound();
        moneyChanged = true;
    }

    /// <summary>
    /// The shop, with the store tab: coins buy days of idle cash or a planet income booster.
    /// </summary>
    public void ShowShopStorePopup()
    {
        Facade.I.Popups.ShowShopStorePopup(gameState.idleCashMultiplier, gameState.cashMultiplier, null);
        // The shop may wait behind an open popup: its store tab is filled once it shows.
        Facade.I.Popups.PopupShowEvent += ShowStore;
    }

    private void ShowStore()
    {
        Facade.I.Popups.PopupShowEvent -= ShowStore;
        Facade.I.Popups.ShowStoreInShopStorePopup(gameState.totalCoin, GetTotalIdleExtractionPerSec(), BuyStoreItem);
    }

    private void BuyStoreItem(int itemKey)
    {
        int price = Constants.storeItemPrices.ContainsKey(itemKey) ? Constants.storeItemPrices[itemKey][0] : Constants.storeItemWithTimes[itemKey][0];
        if (price > gameState.totalCoin)
        {
            soundManager.PlayErrorSound();
            return;
        }
        UpdateCoin(-price);
        if (Constants.storeItemPrices.ContainsKey(itemKey))
        {
            UpdateCash(GetTotalIdleExtractionPerSec() * Constants.storeItemPrices[itemKey][1]);
        }
        else
        {
            planetController.BuyPlanetBoost(itemKey);
        }
        soundManager.PlayPurchase();
        Facade.I.Popups.UpdateStoreInShopStorePopup(gameState.totalCoin);
    }

    private void Update()
    {
        // The taps' profit has reached the pad: now the rocket takes it.
        if (loaded && gameState.tutorialStep == TutorialStep.Digger_Bot2 && Pad.launchPadProfit > 0)
        {
            NextTutorial(false);
        }
        if (!loaded || !moneyChanged)
        {
            return;
        }
        moneyChanged = false;
        RefreshMines();
        Pad.numCanAfford = PadCanAfford();
        int amount = PadAmount();
        launchPadController.SetLaunchPadButtonText(Pad.baseAmount, gameState.amountMultiplier == 0 ? Pad.numCanAfford : amount,
            GetLaunchPadCost(amount), CanUpgradeLaunchPad(amount));
        ShowLaunchPadAlert(CanUpgradeLaunchPad(amount));
    }

    private void RefreshMines()
    {
        for (int i = 0; i < Businesses.Count; i++)
        {
            Mine(i).numCanAfford = NumCanAfford(i);
            Businesses[i].RefreshUI();
        }
    }

    #endregion

    #region Mines

    public int GetTotalMines()
    {
        return planetController.CurrentPlanet.businessConfig.Length;
    }

    public int GetUnlockedShaftCount()
    {
        int count = 0;
        foreach (Business mine in planetController.CurrentPlanet.businessConfig)
        {
            if (mine.baseAmount > 0)
            {
                count++;
            }
        }
        return count;
    }

    public int GetMineBaseAmount(int index)
    {
        return Mine(index).baseAmount;
    }

    public int GetMinersCount(int index)
    {
        return Mine(index).miners;
    }

    // Band levels are the starts of Constants.bonusLevelAmounts: 10, 25, 50, 100 ... 2300.
    private static int BandsReached(int level)
    {
        int count = 0;
        foreach (int[] band in Constants.bonusLevelAmounts.Values)
        {
            if (band[0] <= level)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// One drill bot, and one more at each band level (10, 25 ... 800): 8 at most.
    /// </summary>
    public int GetMinersCountUpgrade(int level, int amount)
    {
        return 1 + BandsReached(level + amount);
    }

    /// <summary>
    /// Coins for buying amount levels from level: each bonus level reached on the way pays its
    /// tier's coins (BonusLevelController: 1 at level 10, 2 at 25, 4 at 50 ... 64 at 800).
    /// </summary>
    public int GetBonusCoinUpgrade(int level, int amount)
    {
        int coins = 0;
        for (int next = level + 1; next <= level + amount; next++)
        {
            Business.BonusLevel tier = bonusLevels.SetBonusLevel(next - 1);
            if (bonusLevels.SetBonusLevel(next) != tier)
            {
                coins += bonusLevels.updateBonusCoin(tier);
            }
        }
        return coins;
    }

    /// <summary>
    /// Cost of the next count levels: level k to k + 1 costs costPerCycle times coeffecient^k (so
    /// unlocking costs costPerCycle); an UpgradeCost boss halves it. double.MaxValue past the
    /// last level.
    /// </summary>
    public double getCostForNext(int index, int count)
    {
        Business mine = Mine(index);
        if (count <= 0 || mine.baseAmount + count > Constants.mineMaxLevel)
        {
            return double.MaxValue;
        }
        double cost = mine.costPerCycle * Math.Pow(mine.coeffecient, mine.baseAmount) * (Math.Pow(mine.coeffecient, count) - 1) / (mine.coeffecient - 1);
        if (mine.booster == Business.ManagerType.UpgradeCostBoost)
        {
            cost /= 2;
        }
        return double.IsInfinity(cost) ? double.MaxValue : cost;
    }

    // The most levels the cash buys (Max); a locked shaft can only be unlocked, one level. Levels
    // cost the first one times coeffecient^j, so count of them cost first * (c^count - 1) / (c - 1).
    private int NumCanAfford(int index)
    {
        Business mine = Mine(index);
        int most = mine.baseAmount == 0 ? 1 : Constants.mineMaxLevel - mine.baseAmount;
        double count = Math.Floor(Math.Log(gameState.totalCash * (mine.coeffecient - 1) / getCostForNext(index, 1) + 1, mine.coeffecient));
        return Fit((int)Math.Min(most, count), n => getCostForNext(index, n));
    }

    // One less while rounding has made count cost more than the cash.
    private int Fit(int count, Func<int, double> cost)
    {
        while (count > 0 && cost(count) > gameState.totalCash)
        {
            count--;
        }
        return Math.Max(0, count);
    }

    /// <summary>
    /// Buys the selected number of levels (the affordable number in Max mode), or unlocks a
    /// locked shaft; false when the cash does not cover it.
    /// </summary>
    public bool buyAnother(int index)
    {
        Business mine = Mine(index);
        int count = mine.baseAmount == 0 ? 1 : gameState.amountMultiplier == 0 ? NumCanAfford(index) : gameState.amountMultiplier;
        count = Math.Min(count, Constants.mineMaxLevel - mine.baseAmount);
        double cost = getCostForNext(index, count);
        if (count <= 0 || cost > gameState.totalCash)
        {
            return false;
        }
        bool unlocking = mine.baseAmount == 0;
        // The shaft grants these coins once the purchase is made.
        mine.coin = GetBonusCoinUpgrade(mine.baseAmount, count);
        UpdateCash(-cost, false);
        mine.baseAmount += count;
        mine.miners = GetMinersCountUpgrade(mine.baseAmount, 0);
        mine.bonusLevel = bonusLevels.SetBonusLevel(mine.baseAmount);
        mine.costForNext = getCostForNext(index, 1);
        mine.numCanAfford = NumCanAfford(index);
        if (unlocking)
        {
            Facade.I.Audio.UnlockMineSound();
            if (index > 0 && gameState.tutorialStep == TutorialStep.Next_Mine)
            {
                NextTutorial(false);
            }
        }
        return true;
    }

    // One dig's load at a level: the base capacity times the level and the planet's blow-up
    // multiplier.
    private double CapacityAt(int index, int level)
    {
        PlanetInfo planet = planetController.CurrentPlanet;
        return Mine(index).capacity * level * planet.incomeMultipliers[planet.multipliedCount];
    }

    public double GetMineCapacityForNext(int index)
    {
        return CapacityAt(index, Mine(index).baseAmount);
    }

    public double GetMineCapacityUpgrade(int index, int amount)
    {
        return CapacityAt(index, Mine(index).baseAmount + amount);
    }

    // The drill bots fly 1% faster a level.
    public double GetMinersWalkSpeedForNext(int index)
    {
        return GetMinersWalkSpeedUpgrade(index, 0);
    }

    public double GetMinersWalkSpeedUpgrade(int index, int amount)
    {
        return Mine(index).walkSpeed * (1 + (Math.Max(1, Mine(index).baseAmount + amount) - 1) / 100.0);
    }

    // Seconds of one dig cycle as DrillButtController runs it: down, dig, up.
    private double CycleTime(int index)
    {
        Business.ManagerType boss = Mine(index).booster;
        return (boss == Business.ManagerType.DrillingSpeedBoost ? 4 / 1.5 : 4) + 2 * (boss == Business.ManagerType.MovementSpeedBoost ? 1 / 3.0 : 1);
    }

    public double GetExtractionPerSecOfMiner(int index)
    {
        return GetMineCapacityForNext(index) / CycleTime(index);
    }

    public double GetExtractionPerSecOfMinerUpgrade(int index, int amount)
    {
        return GetMineCapacityUpgrade(index, amount) / CycleTime(index);
    }

    public double GetExtractionPerSec(int index)
    {
        return GetMinersCount(index) * GetExtractionPerSecOfMiner(index);
    }

    public double GetExtractionPerSecUpgrade(int index, int amount)
    {
        return GetMinersCountUpgrade(Mine(index).baseAmount, amount) * GetExtractionPerSecOfMinerUpgrade(index, amount);
    }

    // Unlocked shafts in order, each with its extraction per second (the stats popup's rows).
    public Dictionary<int, double> GetUnlockedMinesExtractions()
    {
        Dictionary<int, double> extractions = new Dictionary<int, double>();
        for (int i = 0; i < GetTotalMines(); i++)
        {
            if (Mine(i).baseAmount > 0)
            {
                extractions[i] = GetExtractionPerSec(i);
            }
        }
        return extractions;
    }

    public double GetTotalExtractionPerSec()
    {
        double total = 0;
        foreach (double extraction in GetUnlockedMinesExtractions().Values)
        {
            total += extraction;
        }
        return total;
    }

    // Idle income comes from the shafts with a boss: the others dig only when tapped.
    public double GetTotalIdleExtractionPerSec()
    {
        double total = 0;
        foreach (KeyValuePair<int, double> extraction in GetUnlockedMinesExtractions())
        {
            if (Mine(extraction.Key).automatic)
            {
                total += extraction.Value;
            }
        }
        return total * VideoBonusMultiplier;
    }

    // The video ad's bonus: income counts twice until videoBonusTimeLeft.
    private int VideoBonusMultiplier
    {
        get { return UnixTimeNow() < gameState.videoBonusTimeLeft ? 2 : 1; }
    }

    public void UpdateCurrentPlanetTotalExtracionPerSecond(double extractionPerSec)
    {
        planetController.CurrentPlanet.totalExtractionPerSec = extractionPerSec;
    }

    #endregion

    #region Launch pad and rockets

    // Band levels make the rockets bigger (x rocketCapacityCoefficient) and faster (half a speed
    // point, 1.5 s less waiting).
    private double RocketCapacityAt(int level)
    {
        return Pad.rocketCapacity * level * Math.Pow(Pad.rocketCapacityCoefficient, BandsReached(level));
    }

    private double RocketLoadPerSecAt(int level)
    {
        return Pad.rocketLoadPerSec * level * Math.Pow(Pad.rocketCapacityCoefficient, BandsReached(level));
    }

    private static double RocketSpeedAt(int level)
    {
        return 0.5 * BandsReached(level);
    }

    // Cash the rockets carry a second: their load over the time between two rockets.
    private double TransportAt(int level)
    {
        return RocketCapacityAt(level) * Pad.rocketCount / (Constants.rocketWaitTime - 3 * RocketSpeedAt(level));
    }

    public double GetRocketCapacityForNext(int rockets)
    {
        return RocketCapacityAt(Pad.baseAmount) * rockets;
    }

    public double GetLaunchPadTotalTransport()
    {
        return TransportAt(Pad.baseAmount);
    }

    public double GetLaunchIdlePadTotalTransport()
    {
        return GetLaunchPadTotalTransport() * VideoBonusMultiplier;
    }

    // Levels the next upgrade buys: the selection, or in Max mode the affordable number (one at
    // least, to quote a price).
    private int PadAmount()
    {
        int amount = gameState.amountMultiplier == 0 ? Math.Max(1, Pad.numCanAfford) : gameState.amountMultiplier;
        return Math.Min(amount, Constants.launchPadMaxLevel - Pad.baseAmount);
    }

    private double GetLaunchPadCost(int count)
    {
        return Pad.launchPadCost * Math.Pow(Pad.coefficient, Pad.baseAmount - 1) * (Math.Pow(Pad.coefficient, count) - 1) / (Pad.coefficient - 1);
    }

    private bool CanUpgradeLaunchPad(int count)
    {
        return count > 0 && GetLaunchPadCost(count) <= gameState.totalCash;
    }

    private int PadCanAfford()
    {
        double first = GetLaunchPadCost(1);
        double count = Math.Floor(Math.Log(gameState.totalCash * (Pad.coefficient - 1) / first + 1, Pad.coefficient));
        return Fit((int)Math.Min(Constants.launchPadMaxLevel - Pad.baseAmount, count), GetLaunchPadCost);
    }

    public void UpgradeLaunchPad()
    {
        int count = PadAmount();
        if (!CanUpgradeLaunchPad(count))
        {
            soundManager.PlayErrorSound();
            return;
        }
        UpdateCash(-GetLaunchPadCost(count), false);
        Pad.coin = GetBonusCoinUpgrade(Pad.baseAmount, count);
        UpdateCoin(Pad.coin);
        Pad.baseAmount += count;
        planetController.CurrentPlanet.launchPadLevel = Pad.baseAmount;
        Pad.rocketSpeed = RocketSpeedAt(Pad.baseAmount);
        launchPadTimer.UpdateRotationTime((float)Pad.rocketSpeed);
        odee.UpdateOdeeMoveTime(3f * (float)Pad.rocketSpeed);
        soundManager.PlayPurchase();
        Facade.I.Audio.LevelUpTheLaunchPadSound();
        if (gameState.tutorialStep == TutorialStep.Upgrade_Launchpad)
        {
            NextTutorial(false);
        }
    }

    /// <summary>
    /// Opens the launch pad's info popup (or refreshes the open one) with the values now and after
    /// the next upgrade; its upgrade button upgrades and refreshes it.
    /// </summary>
    private void LaunchPadInfo(bool open)
    {
        int level = Pad.baseAmount;
        int count = PadAmount();
        double cost = GetLaunchPadCost(count);
        bool max = level >= Constants.launchPadMaxLevel;
        int coins = GetBonusCoinUpgrade(level, count);
        float fill = launchPadController.LaunchPadFillerBarAmount;
        double transportGain = TransportAt(level + count) - TransportAt(level);
        if (open)
        {
            Facade.I.Popups.ShowLaunchPadInfoPopup(cost, fill, coins, level, count, RocketCapacityAt(level), RocketCapacityAt(level + count),
                TransportAt(level), transportGain, RocketLoadPerSecAt(level), RocketLoadPerSecAt(level + count),
                RocketSpeedAt(level), RocketSpeedAt(level + count), CanUpgradeLaunchPad(count), max, result =>
                {
                    if (result == LaunchPadInfoPopup.Result.LaunchPadUpgradeButton)
                    {
                        UpgradeLaunchPad();
                        LaunchPadInfo(false);
                    }
                });
        }
        else
        {
            Facade.I.Popups.UpdateLaunchPadInfoPopup(cost, fill, coins, level, count, RocketCapacityAt(level), RocketCapacityAt(level + count),
                TransportAt(level), transportGain, RocketLoadPerSecAt(level), RocketLoadPerSecAt(level + count),
                RocketSpeedAt(level), RocketSpeedAt(level + count), CanUpgradeLaunchPad(count), max);
        }
    }

    // The dial has gone round: a rocket comes down to the pad.
    private bool OnRocketTimer(LaunchPadTimerController.Result result)
    {
        landingRocket.land();
        launchPad.land();
        return true;
    }

    /// <summary>
    /// A landed rocket loads up to its capacity from the pad (at its load speed) and takes off; a
    /// finished flight pays its load as cash, times the live-cash and booster multipliers.
    /// </summary>
    private void OnRocket(LandingRocket.Result result)
    {
        if (result == LandingRocket.Result.RocketFinishedLanding)
        {
            launchPad.ResetLaunchPadProfit();
            launchPad.EnableLaunchPadProfitPanel(Pad.launchPadProfit > 0);
            float loading = (float)(Pad.rocketProfit / RocketLoadPerSecAt(Pad.baseAmount));
            Facade.I.Audio.BeforeRocketFireSound();
            landingRocket.takeOff(loading);
            launchPad.takeOff(loading);
            return;
        }
        double cash = Pad.rocketProfit * gameState.cashMultiplier * CurrentPlanetBoosterMultiplier * VideoBonusMultiplier;
        Pad.rocketProfit = 0;
        if (cash > 0)
        {
            UpdateCash(cash);
            Facade.I.Audio.MoneyIncreaseSound();
            if (gameState.tutorialStep == TutorialStep.Wait_For_Rocket)
            {
                // The shafts take in the cash first, so the upgrade button turning affordable
                // leaves the Upgrade_Mine step waiting for the upgrade.
                RefreshMines();
                NextTutorial(false);
            }
        }
    }

    public void ResetOdeePosition()
    {
        odee.ResetOdeePosition();
    }

    #endregion

    #region Tutorial and views

    /// <summary>
    /// Moves the tutorial one step on and shows it; saved at once unless told not to (the game's
    /// own steps are saved with the game).
    /// </summary>
    public void NextTutorial(bool save = true)
    {
        if (gameState.tutorialStep < TutorialStep.Done)
        {
            gameState.tutorialStep++;
        }
        if (gameState.tutorialStep == TutorialStep.Upgrade_Launchpad)
        {
            ShowLaunchPadUpgradeTutorial(true);
        }
        gui.OpenTutorial();
        if (save)
        {
            SaveGame();
        }
    }

    public void ShowWaitForRocketTutorial(bool show)
    {
        launchPadController.ShowWaitForRocketTutorial(show);
    }

    public void ShowLaunchPadUpgradeTutorial(bool show)
    {
        launchPadController.ShowLaunchPadUpgradeTutorial(show);
    }

    public void ShowLaunchPadAlert(bool show)
    {
        launchPadController.ShowLaunchPadAlert(show);
    }

    // Shows the last unlocked mine, next to the one to unlock.
    public void UpdateMineLocation()
    {
        businessPanel.SetViewToLastActiveMine(GetUnlockedShaftCount());
    }

    public void HideRightButtons(bool hide)
    {
        bottomUI.HideRightButtons(hide);
    }

    // The mine panel moved to view swipeCount (0: the launch pad): the bottom bar follows.
    public void UpdateSwipeCount(int swipeCount)
    {
        if (swipeCount == 0)
        {
            bottomUI.FirstMine();
        }
        else if (swipeCount >= GetTotalMines() - 1)
        {
            bottomUI.LastMine();
        }
        else
        {
            bottomUI.MiddleMine();
        }
    }

    private void OnBottomUI(BottomUI.Result result)
    {
        switch (result)
        {
            case BottomUI.Result.LaunchpadButton:
                businessPanel.SetViewToLaunchPad();
                break;
            case BottomUI.Result.ShaftButton:
                UpdateMineLocation();
                break;
            case BottomUI.Result.NextButton:
                businessPanel.NextMine();
                break;
            case BottomUI.Result.PreviousButton:
                businessPanel.PreviousMine();
                break;
        }
    }

    #endregion
}
