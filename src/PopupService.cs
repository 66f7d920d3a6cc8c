/*
 * Shows one popup at a time under the scene's RootView. Each Show method instantiates a cached
 * prefab, fills it through that popup's own initializer and passes it to ShowPopup. Each Update
 * method re-initializes the current popup only when it has the matching type. ShowPopup either
 * displays the popup at once or parks it as pending and starts hiding the current one. When the
 * hide coroutine ends it destroys the old popup, raises PopupHideEvent, then shows the pending
 * popup or deactivates the container, while popupState tracks Showing, Regular and Hiding across
 * these coroutines.
 */
using System.Collections;
using UnityEngine;

public class PopupService : AbstractService
{
    /// <summary>
    /// Hiding also serves as the idle state: it is the starting value, and it is set again after a
    /// popup has been destroyed.
    /// </summary>
    public enum PopupState
    {
        Regular,
        Showing,
        Hiding,
    }

    public delegate void PopupShowDelegate();

    public delegate void PopupHideDelegate();

    /// <summary>
    /// Raised after the show animation finishes, not when ShowPopup is called.
    /// </summary>
    public event PopupShowDelegate PopupShowEvent;

    /// <summary>
    /// Raised after the hidden popup is destroyed and currentPopup is cleared, and before any
    /// pending popup is shown, so handlers see no current popup.
    /// </summary>
    public event PopupHideDelegate PopupHideEvent;


    private RootView rootView;

    /// <summary>
    /// The popup on screen or still animating; null when none is shown.
    /// </summary>
    private AbstractPopup currentPopup;

    /// <summary>
    /// At most one popup waiting for the current one to finish hiding.
    /// </summary>
    private AbstractPopup pendingPopup;

    /// <summary>
    /// Static, so one state is shared by all instances and PopupCurrentState can read it without an
    /// instance.
    /// </summary>
    private static PopupState popupState = PopupState.Hiding;

    /// <summary>
    /// Every popup is parented here; the container is switched on when a popup shows and off when a
    /// hide ends with nothing pending.
    /// </summary>
    private RectTransform PopupContainer => View.PopupContainer;
    private RootView View
    {
        get
        {
            // FindObjectOfType scans the loaded objects, so the result is kept; Unity's == null is
            // also true for a destroyed object, so the search runs again after the RootView is
            // destroyed.
            if (rootView == null)
            {
                rootView = Object.FindObjectOfType<RootView>();
            }

            return rootView;
        }
    }

    public static PopupState PopupCurrentState
    {
        get { return popupState; }
    }

    /// <summary>
    /// The alert prefab is loaded with caching, so later alerts skip Resources.Load; all five
    /// arguments go straight to the popup's Initialize.
    /// </summary>
    public void ShowAlertPopup(string text, AlertPopup.AlertPopupHandler handler = null, string okayText = "OK", string okayText2 = null, int trumpLevel=0)
    {
        AlertPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<AlertPopup>("Gui/Popups/AlertPopup", null, true);
        instantiatePrefab.Initialize(text, handler, okayText, okayText2, trumpLevel);
        ShowPopup(instantiatePrefab);
    }
    
    /// <summary>
    /// Acts only on the alert that is current; a pending alert, a popup of another type, or no
    /// popup at all means nothing happens. The popup is re-initialized with null as its handler.
    /// </summary>
    public void UpdateAlertPopup(string text, string okayText = "OK", string okayText2 = null, int trumpLevel = 0)
    {
        if (currentPopup != null && currentPopup is AlertPopup)
        {
            AlertPopup popUp = (AlertPopup)currentPopup;
            popUp.Initialize(text, null, okayText, okayText2, trumpLevel);
        }
    }

    /// <summary>
    /// Uses the same prefab as ShowAlertPopup, but passes only a single button text and leaves the
    /// rest to Initialize's own defaults.
    /// </summary>
    public void ShowOKPopup(string text, AlertPopup.AlertPopupHandler handler = null, string okayText = "OK")
    {
        AlertPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<AlertPopup>("Gui/Popups/AlertPopup", null, true);
        instantiatePrefab.Initialize(text, handler, okayText);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Nothing is computed here; every value, including the formatted texts, is passed in order to
    /// the popup's Initilize, so callers prepare it all beforehand.
    /// </summary>
    public void ShowMineInfoPopup(int shaftIndex, float fillerBarAmount, string mineCurrentleveltext, int mineBonusCoin,  string upgradeCostText, string upgradeCostSuffixText, int upgradeAmount, double extractionPerSec, double extractionPerSecUpgrade, int minersCount, int minersCountUpgrade, double minerWalkSpeed, double minerWalkSpeedUpgrade, double drillBotCapacity, double drillBotCapacityUpgrade, double minerExtractionPerSec,double minerExtractionPerSecUpgrade, bool affordToupgrade, bool isMaxLevel, MineInfoPopup.MineInfoHandler mineInfoHandler)
    {
        MineInfoPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<MineInfoPopup>("Gui/Popups/MineInfoPopup", null, true);
        instantiatePrefab.Initilize(shaftIndex, fillerBarAmount, mineCurrentleveltext, mineBonusCoin, upgradeCostText, upgradeCostSuffixText, upgradeAmount, extractionPerSec, extractionPerSecUpgrade, minersCount, minersCountUpgrade, minerWalkSpeed, minerWalkSpeedUpgrade, drillBotCapacity, drillBotCapacityUpgrade, minerExtractionPerSec, minerExtractionPerSecUpgrade, affordToupgrade, isMaxLevel, mineInfoHandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Takes ShowMineInfoPopup's arguments without the handler and passes null in its place.
    /// </summary>
    public void UpdateMineInfoPopup(int shaftIndex, float fillerBarAmount, string mineCurrentleveltext,int mineBonusCoin, string upgradeCostText, string upgradeCostSuffixText, int upgradeAmount, double extractionPerSec, double extractionPerSecUpgrade, int minersCount, int minersCountUpgrade, double minerWalkSpeed, double minerWalkSpeedUpgrade, double drillBotCapacity, double drillBotCapacityUpgrade, double minerExtractionPerSec, double minerExtractionPerSecUpgrade, bool affordToupgrade, bool isMaxLevel)
    {
        if (currentPopup != null && currentPopup is MineInfoPopup)
        {
            MineInfoPopup popUp = (MineInfoPopup)currentPopup;
            popUp.Initilize(shaftIndex, fillerBarAmount, mineCurrentleveltext, mineBonusCoin, upgradeCostText, upgradeCostSuffixText, upgradeAmount, extractionPerSec, extractionPerSecUpgrade, minersCount, minersCountUpgrade, minerWalkSpeed, minerWalkSpeedUpgrade, drillBotCapacity, drillBotCapacityUpgrade, minerExtractionPerSec, minerExtractionPerSecUpgrade, affordToupgrade, isMaxLevel, null);
        }
    }

    public void ShowHireManagerPopup(int shaftIndex, double managerCost, bool managerHired, bool affordToBuy, HireManagerPopup.Managerhandler managerhandler)
    {
        HireManagerPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<HireManagerPopup>("Gui/Popups/HireManagerPopup", null, true);
        instantiatePrefab.Initialize(shaftIndex, managerCost, managerHired, affordToBuy, managerhandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Same type check as the other Update methods; the popup is given null as its handler rather
    /// than the managerhandler argument.
    /// </summary>
    public void UpdateHireManagerPopup(int shaftIndex, double managerCost,  bool managerHired, bool affordToBuy, HireManagerPopup.Managerhandler managerhandler)
    {
        if (currentPopup != null && currentPopup is HireManagerPopup)
        {
            HireManagerPopup popUp = (HireManagerPopup)currentPopup;
            popUp.Initialize(shaftIndex, managerCost, managerHired, affordToBuy, null);
        }
    }

    /// <summary>
    /// Prefab path, caching and the show flow are the same as for the mine popup; the values are
    /// passed to InitilizeLaunchPad in the order given.
    /// </summary>
    public void ShowLaunchPadInfoPopup(double levelCost, float fillerBarAmount, int mineBonusCoin,  int baseAmount, int upgradeAmount, double rocketCapacity, double rocketCapacityUpgrade, double totalTransport, double totalTransportUpgrade, double rocketLoadPerSec, double rocketLoadPerSecUpgrade, double rocketSpeed, double rocketSpeedUpgrade, bool affordToupgrade, bool isMaxLevel, LaunchPadInfoPopup.LaunchPadInfoHandler launchPadHandler)
    {
        LaunchPadInfoPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<LaunchPadInfoPopup>("Gui/Popups/LaunchPadInfoPopup", null, true);
        instantiatePrefab.InitilizeLaunchPad(levelCost, fillerBarAmount,mineBonusCoin, baseAmount, upgradeAmount, rocketCapacity, rocketCapacityUpgrade, totalTransport, totalTransportUpgrade, rocketLoadPerSec, rocketLoadPerSecUpgrade, rocketSpeed, rocketSpeedUpgrade, affordToupgrade, isMaxLevel, launchPadHandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Re-initializes only a LaunchPadInfoPopup that is already current, with null in the handler
    /// position.
    /// </summary>
    public void UpdateLaunchPadInfoPopup(double levelCost, float fillerBarAmount, int mineBonusCoin,  int baseAmount, int upgradeAmount, double rocketCapacity, double rocketCapacityUpgrade, double totalTransport, double totalTransportUpgrade, double rocketLoadPerSec, double rocketLoadPerSecUpgrade, double rocketSpeed, double rocketSpeedUpgrade, bool affordToUpgrade, bool isMaxLevel)
    {
        if (currentPopup != null && currentPopup is LaunchPadInfoPopup)
        {
            LaunchPadInfoPopup popUp = (LaunchPadInfoPopup)currentPopup;
            popUp.InitilizeLaunchPad(levelCost, fillerBarAmount, mineBonusCoin, baseAmount, upgradeAmount, rocketCapacity, rocketCapacityUpgrade, totalTransport, totalTransportUpgrade, rocketLoadPerSec, rocketLoadPerSecUpgrade, rocketSpeed, rocketSpeedUpgrade, affordToUpgrade, isMaxLevel, null);
        }
    }

    /// <summary>
    /// The elapsed time and the offline earnings reach the popup as computed by the caller; no
    /// conversion happens here.
    /// </summary>
    public void ShowWelcomeBackPopup(string planetName, double timePassed, double earningWhileOffline, WelcomeBackPopup.WelcomeBackHandler welcomeBackHandler)
    {
        WelcomeBackPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<WelcomeBackPopup>("Gui/Popups/WelcomeBackPopup", null, true);
        instantiatePrefab.Initialize(planetName, timePassed, earningWhileOffline, welcomeBackHandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// The audio and sound-effect flags only set the popup's starting state; any change comes back
    /// through the handler.
    /// </summary>
    public void ShowToolboxMenuPopup(bool audioIsOn, bool sfxIsOn, ToolBoxMenuPopup.ToolBoxMenuHandler handler)
    {
        ToolBoxMenuPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<ToolBoxMenuPopup>("Gui/Popups/Menu/ToolBoxMenuPopup", null, true);
        instantiatePrefab.Initialize(audioIsOn, sfxIsOn, handler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// The version and id strings are shown as passed.
    /// </summary>
    public void ShowHelpPopup(string version, string pfid, HelpPopup.HelpMenuHandler handler)
    {
        HelpPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<HelpPopup>("Gui/Popups/Menu/HelpPopup", null, true);
        instantiatePrefab.Initialize(version, pfid, handler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Like the other Show methods, this hides any current popup first if one is on screen.
    /// </summary>
    public void ShowTestPopup(double minesIdleCash, double launchPadIdleCash, TestPopup.TestPopupHandler testPopupHandler)
    {
        TestPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<TestPopup>("Gui/Popups/Menu/TestPopup", null, true);
        instantiatePrefab.Initialize(minesIdleCash, launchPadIdleCash, testPopupHandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Creates only the shop frame; its store tab is filled afterwards by
    /// ShowStoreInShopStorePopup.
    /// </summary>
    public void ShowShopStorePopup(int idleCashMultiplier, int liveCashMultiplier, ShopStorePopup.ShopStoreHandler shopStoreHandler)
    {
        ShopStorePopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<ShopStorePopup>("Gui/Popups/Menu/ShopStorePopup", null, true);
        instantiatePrefab.InitilizeShop(idleCashMultiplier, liveCashMultiplier, shopStoreHandler);
        ShowPopup(instantiatePrefab);
    }

    public void ShowSpecialDealPopup(SpecialDealPopup.SpecialDealHandler handler)
    {
        SpecialDealPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<SpecialDealPopup>("Gui/Popups/Menu/SpecialDealPopup", null, true);
        instantiatePrefab.Initilize(handler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Unlike the other Show methods this creates nothing: it fills the store tab of a
    /// ShopStorePopup that is already current. If the shop is still pending behind another popup,
    /// the call does nothing.
    /// </summary>
    public void ShowStoreInShopStorePopup(int coinCount, double idleCash, StoreTabController.StoreTabHandler storeTabHandler)
    {
        if (currentPopup != null && currentPopup is ShopStorePopup)
        {
            ShopStorePopup popUp = (ShopStorePopup)currentPopup;
            popUp.InitilizeStore(coinCount, idleCash, storeTabHandler);
        }
    }

    /// <summary>
    /// Same guard as above; only the coin count is refreshed.
    /// </summary>
    public void UpdateStoreInShopStorePopup(int coinCount)
    {
        if (currentPopup != null && currentPopup is ShopStorePopup)
        {
            ShopStorePopup popUp = (ShopStorePopup)currentPopup;
            popUp.UpdateStore(coinCount);
        }
    }

    /// <summary>
    /// The nine per-planet arrays are passed to the popup unchanged, and this method does not check
    /// their lengths.
    /// </summary>
    public void ShowBlowUpPopup(PlanetInfo.PlanetState[] planetStates, Sprite[] planetISprites, string[] planetNames, double[] idleCashAmounts, double[]  blowUpCosts, int[] incomeMultipliersBefore, int[] incomeMultipliersAfter, bool[] affordToBlowUps, bool[] blowedUpMax, BlowUpPopup.BlowUpHandler handler)
    {
        BlowUpPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<BlowUpPopup>("Gui/Popups/Menu/BlowUpPopup", null, true);
        instantiatePrefab.Initialize(planetStates, planetISprites, planetNames, idleCashAmounts, blowUpCosts, incomeMultipliersBefore, incomeMultipliersAfter, affordToBlowUps, blowedUpMax, handler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// The profits dictionary is passed as a reference; UpdateStatsPopup later sends the current
    /// StatsPopup a new or changed dictionary.
    /// </summary>
    public void ShowStatsPopup(System.Collections.Generic.Dictionary<int, double> unlockedMinesProfits, double totalExtraction, double totalShipping, string planetName, int blowUplevel, StatsPopup.StateHandler stateHandler)
    {
        StatsPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<StatsPopup>("Gui/Popups/Menu/StatsPopup", null, true);
        instantiatePrefab.Initialize(unlockedMinesProfits, totalExtraction, totalShipping, planetName, blowUplevel, stateHandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Refreshes only the per-mine list; planet name, totals and level stay as first shown.
    /// </summary>
    public void UpdateStatsPopup(System.Collections.Generic.Dictionary<int, double> unlockedMinesProfits)
    {
        if (currentPopup != null && currentPopup is StatsPopup)
        {
            StatsPopup popUp = (StatsPopup)currentPopup;
            popUp.UpdateMineStateItemList(unlockedMinesProfits);
        }
    }

    /// <summary>
    /// Besides the current planet id, each array holds one value per planet and is passed in the
    /// order listed.
    /// </summary>
    public void ShowGalaxyMapPopup(int currentPlanetId, PlanetInfo.PlanetState[] planetStates, double[] planetCashToCollect, double[] planetStopTimes, double[] planetCosts, double[] earnedSoFar, double[] needToEarn,string[] planetNames, GalaxyMapPopup.GalaxyMapHandler galaxyMapHandler)
    {
        GalaxyMapPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<GalaxyMapPopup>("Gui/Popups/Menu/GalaxyMapPopup", null, true);
        instantiatePrefab.Initialize(
                                    currentPlanetId, 
                                    planetStates,
                                    planetCashToCollect, 
                                    planetStopTimes,
                                    planetCosts,
                                    earnedSoFar,
                                    needToEarn,
                                    planetNames,
                                    galaxyMapHandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Title, body and bonus strings are shown as given; the handler receives the player's choice.
    /// </summary>
    public void ShowVideoAdPopup(string title, string content, string bonus, VideoAdPopup.VideoAdPopupHandler handler)
    {
        VideoAdPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<VideoAdPopup>("Gui/Popups/Menu/VideoAdPopup", null, true);
        instantiatePrefab.Initialize(title, content, bonus, handler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// The only Show method here with no handler argument.
    /// </summary>
    public void ShowMenuAlertPopup(string title, string context)
    {
        MenuAlertPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<MenuAlertPopup>("Gui/Popups/Menu/MenuAlertPopup", null, true);
        instantiatePrefab.Initialize(title, context);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// The handler is passed as given and is not kept by this service.
    /// </summary>
    public void ShowConfirmPrivacyPopup(ConfirmPrivacyPopup.ConfirmPrivacyHandler confirmPrivacyHandler)
    {
        ConfirmPrivacyPopup instantiatePrefab = Facade.I.Resources.InstantiatePrefab<ConfirmPrivacyPopup>("Gui/Popups/Menu/ConfirmPrivacyPopup", null, true);
        instantiatePrefab.Initialize(confirmPrivacyHandler);
        ShowPopup(instantiatePrefab);
    }

    /// <summary>
    /// Only one popup can wait, and a second request while one is waiting replaces it in the slot
    /// and destroys the one it replaces. A hide is started only if one is not already running. A
    /// running hide picks up the waiting popup when it ends.
    /// </summary>
    private void ShowPopup(AbstractPopup popup)
    {
        if (currentPopup != null)
        {
            // The older pending popup is destroyed before the slot is overwritten, so its
            // instantiated object is not left in the scene; DestroyPopup ignores null.
            DestroyPopup(pendingPopup);
            pendingPopup = popup;
            // Both a Showing and a Regular popup are hidden here; HidePopup routes through
            // HidePopup(currentPopup), which repeats this state check.
            if (popupState != PopupState.Hiding) HidePopup();

            return;
        }

        // With no current popup the new one is shown at once, and the pending slot is left
        // untouched.
        currentPopup = popup;
        ShowCurrentPopup();
    }

    /// <summary>
    /// Hides whatever popup is current; with none shown the call does nothing.
    /// </summary>
    public void HidePopup()
    {
        if (currentPopup != null)
        {
            HidePopup(currentPopup);
        }

    }

    /// <summary>
    /// A popup that is not the current one is ignored, so a waiting popup cannot be hidden this
    /// way, and so is a second call while the current one is already hiding.
    /// </summary>
    public void HidePopup(AbstractPopup popup)
    {
        if (popup == currentPopup && popupState != PopupState.Hiding)
        {
            HideCurrentPopup();
        }

    }

    private void DestroyPopup(AbstractPopup popup)
    {
        if (popup != null)
        {
            // Destroys the popup's whole GameObject, not just the component, and Unity carries
            // this out at the end of the frame.
            Object.Destroy(popup.gameObject);
        }
    }

    private void ShowCurrentPopup()
    {
        // The container is switched off after the last hide, so it has to be switched on again
        // before parenting; checking activeSelf first avoids a needless SetActive call.
        if (!PopupContainer.gameObject.activeSelf)
        {
            PopupContainer.gameObject.SetActive(true);
        }

        // Passing false for worldPositionStays keeps the prefab's own local layout inside the
        // container instead of keeping its world position.
        currentPopup.transform.SetParent(PopupContainer, false);

        // The initial state is Hiding, which HidePopup ignores, so setting Showing here is what
        // lets the first popup be hidden at all.
        popupState = PopupState.Showing;
        // Coroutines need a MonoBehaviour, so the RootView runs them and they stop if it is
        // destroyed or deactivated.
        View.StartCoroutine(ShowCurrentPopupAsync());
    }

    private void HideCurrentPopup()
    {
        // Set before the coroutine starts, so further HidePopup or ShowPopup calls made during the
        // animation cannot start a second hide.
        popupState = PopupState.Hiding;
        View.StartCoroutine(HideCurrentAsync());
    }

    private IEnumerator ShowCurrentPopupAsync()
    {
        // When AnimateIn returns null nothing is yielded, so this whole method runs inside
        // StartCoroutine and PopupShowEvent fires before ShowPopup returns.
        var coroutine = currentPopup.AnimateIn();
        if (coroutine != null)
        {
            yield return coroutine;
        }

        // A hide started during the animation keeps its Hiding state.
        if (popupState == PopupState.Showing) popupState = PopupState.Regular;

        // The event still fires when a hide began during the animation, so handlers may find the
        // state already Hiding.
        if (PopupShowEvent != null)
        {
            PopupShowEvent();
        }
    }

    private IEnumerator HideCurrentAsync()
    {
        // currentPopup cannot change while this runs, because ShowPopup only fills the pending
        // slot while a popup is current.
        var coroutine = currentPopup.AnimateOut();
        if (coroutine != null)
        {
            yield return coroutine;
        }

        // The old popup is destroyed and the slot cleared before the pending one is shown, because
        // ShowPopup displays a popup at once only when currentPopup is null.
        DestroyPopup(currentPopup);
        // The state stays Hiding until ShowCurrentPopup sets Showing; HidePopup calls in between
        // find no current popup anyway.
        popupState = PopupState.Hiding;
        currentPopup = null;

        if (PopupHideEvent != null)
        {
            PopupHideEvent();
        }
        
        if (pendingPopup != null)
        {
            // The slot is cleared before the call; otherwise the next ShowPopup would destroy this
            // popup, now current, as though it were a stale pending one.
            AbstractPopup temp = pendingPopup;
            pendingPopup = null;
            ShowPopup(temp);
        }
        else
        {
            // The container is switched off only when nothing is waiting, so it stays active
            // through a hide followed by a show.
            PopupContainer.gameObject.SetActive(false);
        }

    }



}
