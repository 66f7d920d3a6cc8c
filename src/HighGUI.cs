/*
 * Runs the main game HUD. Once the game controller reports loaded, Update refreshes the cash and
 * coin text, the booster multiplier labels and the idle-rate label every frame, and sends the
 * Escape key either to closing the current dialog or to quitting. Most menus open through
 * Facade.I.Popups with a callback that turns the player's choice into calls on GameController or
 * PlanetController. A small confirm dialog and a notification banner are shown and animated here
 * directly with coroutines, and popupOpen, showingModalConfirm and showingModalShop track them so
 * that CloseStuff can restore the dialog underneath and the mask. Init finds the PlanetController,
 * SoundManager and audio sources that later calls use, so it has to run before those calls.
 */
using UnityEngine;
using System.Collections; 
using UnityEngine.UI; 
using UnityEngine.Events;
using DG.Tweening;


public class HighGUI : MonoBehaviour {
    public GameController gameController;
    public MenuItemController menuItemController;
    /// <summary>
    /// Filled by Init with every AudioSource found in the scene; SwitchSoundForAds reads only the
    /// element at index 1.
    /// </summary>
    private AudioSource[] audioSource;
    private SoundManager soundManager;
    
    public Text totalText;
    public Text totalTextShadow;
    public Text totalTextSuffix;
    public Text totalTextSuffixShadow;
    [SerializeField] private Text totalExtractionPerSecText;
    [SerializeField] private Text totalCashMultiplier;
    [SerializeField] private Text idleCashMultiplier;

    public Text diamondText;
    
    public GameObject mask;
    public GameObject maskConfirm;

    private string EVENT_NAME = "SUMMER OF LOVE";
    
    
    public GameObject welcomeback;

    public GameObject notification;

    /// <summary>
    /// False while the stats popup is open. The refresh loop in UpdateStatsPopup polls it once a
    /// second and stops after the popup's OK result sets it back to true.
    /// </summary>
    private bool closeStatsPopup = true;
    private Vector3 tutorialPos = new Vector3(0, 0, 0);
    

    public GameObject confirmSmall;
    /// <summary>
    /// The in-scene dialog last opened through OpenStuff, or null when none is up. Update uses null
    /// to decide that Escape quits the app.
    /// </summary>
    private GameObject popupOpen;
    [SerializeField] private GameObject menuButton;
    [SerializeField] private GameObject menuButtonOpen;

    [SerializeField] Button totalCashButton;
    [SerializeField] Button idleCashButton;
    [SerializeField] Button shopButton;

    [SerializeField] GameObject underground;
    [SerializeField] GameObject ground;
    [SerializeField] GameObject sky;

    private PlanetController planetController;
    
    [SerializeField] private GameObject nextMineTutorial;
    [SerializeField] private GameObject nextMineIndicator;
    
    [SerializeField] private GameObject blowUpTutorial;

    private GameController.TutorialStep openStepAfterClose = GameController.TutorialStep.Done;

    public bool showedPrivacy = false;

    private bool tutorialUp;
    private IEnumerator tuteAnimation;

    /// <summary>
    /// Copied from the current planet by UpdateMultiplierTexts. UpdateText runs that before
    /// UpdateTotalExtractionPerSec, so the idle rate shown uses the latest booster. It starts at 1,
    /// so a rate computed before the first refresh is unscaled.
    /// </summary>
    int boosterMultiplier = 1;
    
    // Use this for initialization
    void Awake ()
    {
        // Listeners are added once here; the total-cash and idle-cash buttons both open the same
        // stats popup.
        shopButton.onClick.AddListener(ShowShopPopup);
        totalCashButton.onClick.AddListener(OpenStats);
        idleCashButton.onClick.AddListener(OpenStats);
    }
    
    void Start()
    {

    }

    /// <summary>
    /// The idle rate is the smaller of mine extraction and launch-pad transport, so shipping
    /// capacity caps it, and the result is then scaled by the booster. Example: extraction 500/s,
    /// transport 300/s and booster 2 give 300 × 2 = 600. When the two are equal the else branch
    /// gives the same value.
    /// </summary>
    public void UpdateTotalExtractionPerSec()
    {
        double potPerSec;
        if (gameController.GetTotalIdleExtractionPerSec() > gameController.GetLaunchIdlePadTotalTransport())
        {
            potPerSec = gameController.GetLaunchIdlePadTotalTransport() * boosterMultiplier;            
        }
        else
        {
            potPerSec = gameController.GetTotalIdleExtractionPerSec() * boosterMultiplier;
        }
         
        // GetNumberString is called twice with the flags swapped: (false, true) gives the number
        // part and (true, false) the suffix, the same split UpdateText uses for the cash label.
        totalExtractionPerSecText.text = NumberUtils.GetNumberString(potPerSec,false,true) + " " + NumberUtils.GetNumberString(potPerSec,true,false) + " / Sec Idle";
        // The capped and boosted figure is passed back to GameController, so it receives what the
        // label shows rather than the raw extraction rate.
        gameController.UpdateCurrentPlanetTotalExtracionPerSecond(potPerSec);
    }

    /// <summary>
    /// Each of the three objects must carry a SpriteRenderer. The parameter sky hides the field of
    /// the same name, so the field has to be reached as this.sky.
    /// </summary>
    public void ChangeUndergroundSprite(Sprite undergroundSprite, Sprite groundSprite, Sprite sky)
    {
        this.underground.GetComponent<SpriteRenderer>().sprite = undergroundSprite;
        this.ground.GetComponent<SpriteRenderer>().sprite = groundSprite;
        this.sky.GetComponent<SpriteRenderer>().sprite = sky;
    }

    /// <summary>
    /// The callback may fire several times while the menu stays up. Audio and effect toggles leave
    /// shouldClose false, so menuButtonOpen stays on; every other result turns it off after the
    /// next screen has been asked to open.
    /// </summary>
    private void ShowToolboxMenu()
    {
        ShowBlowUpIndicator(false);
        menuButtonOpen.SetActive(true);
        
        Facade.I.Popups.ShowToolboxMenuPopup(gameController.gameState.audioOn, gameController.gameState.sfxOn,
            (ToolBoxMenuPopup.Result result) =>
                {
                    bool shouldClose = false;
                    switch(result)
                    { 
                        case ToolBoxMenuPopup.Result.YourStates:  
                            shouldClose = true;
                            OpenStats();
                            break;
                        case ToolBoxMenuPopup.Result.BlowUp:
                            gameController.platformUtils.SendEvent ("Blow Up Opened");
                            shouldClose = true;
                            ShowBlowUpPopup();
                            break;
                        case ToolBoxMenuPopup.Result.Help:
                            shouldClose = true;
                            ShowHelp();
                            break;
                        case ToolBoxMenuPopup.Result.GalaxyMap:
                            shouldClose = true;
                            ShowGalaxyMapPopup();
                            break;
                        case ToolBoxMenuPopup.Result.TestPopup:
                            shouldClose = true;
                            ShowTestPopup();
                            break;
                        case ToolBoxMenuPopup.Result.Store:
                            gameController.platformUtils.SendEvent ("Store Opened");
                            shouldClose = true;
                            ShowShopPopup();
                            break;
                        case ToolBoxMenuPopup.Result.Close:
                            shouldClose = true;
                            break;
                        case ToolBoxMenuPopup.Result.AudioToggledOn:
                            ToggleAudio(true);
                            break;
                        case ToolBoxMenuPopup.Result.AudioToggledOff:
                            ToggleAudio(false);
                            break;
                        case ToolBoxMenuPopup.Result.sfxToggledOn:
                            ToggleSFX(true);
                            break;
                        case ToolBoxMenuPopup.Result.sfxToggledOff:
                            ToggleSFX(false);
                            break;
                    }
                    if (shouldClose)
                    {
                        menuButtonOpen.SetActive(false);
                    }
                }
            );
    }

    /// <summary>
    /// Hides the blow-up indicator first. The player id falls back to the text "Not Connected" when
    /// the platform layer has none.
    /// </summary>
    private void ShowHelp()
    {
        ShowBlowUpIndicator(false);
        
        string playFabId = gameController.platformUtils.PlayFabId;
        if( playFabId == null)
        {
            playFabId = "Not Connected";
        }

        Facade.I.Popups.ShowHelpPopup(GameController.VERSION, playFabId,
            (HelpPopup.Result result, string couponTxt) =>
            {
                switch(result)
                {
                    case HelpPopup.Result.Rate:
                        gameController.platformUtils.AskForReviewNow();
                        break;
                    case HelpPopup.Result.Support:
                        Application.OpenURL("http://support.studio.example/");
                        break;
                    // The coupon text goes to platformUtils.UseCoupon exactly as typed in the
                    // popup, after being written to the log.
                    case HelpPopup.Result.Coupon:
                        Debug.Log("couponTxt" + couponTxt);
                        gameController.platformUtils.UseCoupon(couponTxt);
                        break;                                                                                              
                } 
            }
        );
    }

    public void OpenStats()
    { 
        StartCoroutine(ShowStatsPopup());
    }
    
    /// <summary>
    /// The flag is cleared before the popup opens and the refresh loop starts one second later. If
    /// the player presses OK within that second, the loop sees the flag already true and never
    /// updates. Only the per-mine extraction list is refreshed later; the rate, transport, planet
    /// name and blow-up level stay as they were when the popup opened.
    /// </summary>
    private IEnumerator ShowStatsPopup() 
    {
        closeStatsPopup = false; 
        Facade.I.Popups.ShowStatsPopup( gameController.GetUnlockedMinesExtractions(), gameController.GetTotalExtractionPerSec(), gameController.GetLaunchPadTotalTransport(), planetController.GetCurrentPlanetName(gameController.CurrentPlanetId), planetController.GetCurrentPlanetBlowUpLevel(gameController.CurrentPlanetId), 
            (StatsPopup.Result result) =>
            { 
                switch(result)
                {
                    case StatsPopup.Result.OkButton:
                        closeStatsPopup = true;
                        return;
                }
            }
            ); 
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(UpdateStatsPopup());
    }


    private IEnumerator UpdateStatsPopup() 
    { 
        // The flag is checked before each one-second wait, and the update comes after the wait.
        while(!closeStatsPopup)
        {
            yield return new WaitForSeconds(1.0f);
            Facade.I.Popups.UpdateStatsPopup(gameController.GetUnlockedMinesExtractions()); 
        }
    }

    /// <summary>
    /// Every array is parallel and indexed by planet index. Affordability is worked out against
    /// totalCash at the moment the popup opens. A result of 0 or more is the chosen planet's index;
    /// a negative result switches to the galaxy map.
    /// </summary>
    private void ShowBlowUpPopup()
    {
        PlanetInfo.PlanetState[] states = planetController.GetPlanetStates();
        Sprite[] sprites = planetController.GetPlanetSprites();
        string[] text = planetController.GetPlanetNames();
        double[] totalExtractions = planetController.GetPlanetsTotalExtractions();
        double[] costTexts = planetController.GetPlanetBlowUpCosts();
        int[] before = planetController.GetPlanetIndexMultiplierBefore();
        int[] after = planetController.GetPlanetIndexMultiplierAfter();
        bool[] fullyBlowUps = planetController.GetIfPlanetBlowedUpMax();
        bool[] affordables = planetController.GetPlanetAffordToBlowUp(gameController.gameState.totalCash);

        Facade.I.Popups.ShowBlowUpPopup(states,sprites,text,totalExtractions,costTexts,before,after,affordables,fullyBlowUps,
            (int result) =>
            {
                if(result >= 0)
                {
                    gameController.platformUtils.SendEvent ("Blow Up Success","planet", "" + result);

                    // blow up the planet
                    planetController.BlowUpPlanet(result);
                }
                else
                {
                    ShowGalaxyMapPopup();
                }
            }
        );
    }
    /// <summary>
    /// The callback uses the arrays captured when the popup opened, so planet state and cost come
    /// from that moment.
    /// </summary>
    private void ShowGalaxyMapPopup()
    {
        PlanetInfo.PlanetState[] planetStates = planetController.GetPlanetStates();
        double[] totalExtractions = planetController.GetPlanetsTotalExtractions();
        double[] stopTimes = planetController.GetPlanetStopTimes();
        double[] costTexts = planetController.GetPlanetCostTexts();
        double[] earned = planetController.GetPlanetEarnedSoFar();
        double[] needTexts = planetController.GetPlanetNeedToEarnTexts();
        string[] names = planetController.GetPlanetNames();

        Facade.I.Popups.ShowGalaxyMapPopup(gameController.gameState.currentPlanetId, planetStates, totalExtractions,stopTimes,costTexts,earned,needTexts,names,
            (int result) =>
            {

                // A negative result pays out twice the cash waiting on all planets (the current
                // planet id is passed in) and then resets every planet's stop time.
                if (result < 0)
                {
                    gameController.UpdateCash(planetController.GetTotalCashToCollectFromAllPlanets(gameController.gameState.currentPlanetId) * 2.0f);
                    planetController.ResetPlanetStopTimes();
                }
                else
                {
                    // Only a planet that is not already Unlocked is recorded, marked unlocked and
                    // charged its cost from costTexts. An unlocked planet is launched with no
                    // charge. Example: a locked planet at index 2 with cost 1000 takes 1000 from
                    // cash and is then launched.
                    if (planetStates[result] != PlanetInfo.PlanetState.Unlocked)
                    {
                        gameController.platformUtils.SendEvent ("Unlock Success", "planet", "" + result);

                        planetController.SetPlanetUnlocked(gameController.gameState.currentPlanetId, result);

                        gameController.UpdateCash(-costTexts[result]);
                    }
                    planetController.LaunchPlanetFromGalaxyPopup(result);
                }
            }
        );
    }
    /// <summary>
    /// Shows the current idle extraction and transport values. Its results add cash, add coins, or
    /// reset the game, with the menu reset before GameController.FullResetGame.
    /// </summary>
    private void ShowTestPopup()
    {
        double idlePot = gameController.GetTotalIdleExtractionPerSec();
        double transport = gameController.GetLaunchIdlePadTotalTransport();

        Facade.I.Popups.ShowTestPopup(idlePot,transport,
            (TestPopup.Result result) =>
            { 
                switch(result)
                {
                    case TestPopup.Result.AddCash:
                        gameController.UpdateCashFromToolBoxMenu( );
                        break;
                    case TestPopup.Result.AddCoin:
                        gameController.UpdateCoinFromToolBoxMenu( );
                        break;
                    case TestPopup.Result.ResetGame:
                        menuItemController.ResetGame();
                        gameController.FullResetGame();
                        break;
                }
            }
        );
    }

    private void ShowShopPopup()
    {
        gameController.ShowShopStorePopup();
    }

    /// <summary>
    /// Callback run by the small confirm dialog after it has closed itself.
    /// </summary>
    public delegate void ConfirmDelegate();
    
    /// <summary>
    /// Only the saved setting changes here; SwitchSoundForAds reads audioOn when it re-enables
    /// sound.
    /// </summary>
    private void ToggleAudio(bool isOn)
    {
        gameController.gameState.audioOn = isOn;
    }

    private void ToggleSFX(bool isOn)
    {
        gameController.gameState.sfxOn = isOn;
    }

    /// <summary>
    /// planetController and the game controller must be found before the rate update.
    /// </summary>
    public void Init()
    {
        // Must come before UpdateTotalExtractionPerSec and the menus, which read planetController.
        planetController = FindObjectOfType<PlanetController>();
        
        // Falls back to a GameController on the same GameObject when the inspector field was left
        // empty.
        if (gameController == null)
        {
            gameController = GetComponent<GameController>();
        }
        UpdateTotalExtractionPerSec();

        // Needs a GameObject named "System" with a SoundManager; OpenStuff, CloseStuff and
        // OpenNotification play sounds through it.
        soundManager = GameObject.Find("System").GetComponent<SoundManager>();
        audioSource = FindObjectsOfType<AudioSource>();
        // Starts with the welcome-back panel, the confirm dialog and its mask hidden.
        SetEverythingActive(false);
    }

    /// <summary>
    /// Terms and Privacy only open pages and leave the popup's flow to it; only Agree sets
    /// showedPrivacy and saves.
    /// </summary>
    public void ShowPrivacyPopup()
    { 
        Facade.I.Popups.ShowConfirmPrivacyPopup(
            (ConfirmPrivacyPopup.Result result) =>
            {
                switch(result)
                {
                    case ConfirmPrivacyPopup.Result.Terms:
                        OpenTerms();
                        break;
                    case ConfirmPrivacyPopup.Result.Privacy:
                        OpenPrivacy();
                        break;
                    case ConfirmPrivacyPopup.Result.Agree:
                        AgreedPrivacy();
                        break;
                }
            }
        );
    }
    
  
    

	/// <summary>
	/// Affects only these three objects; the main mask and the notification are left alone.
	/// </summary>
	public void SetEverythingActive(bool active)
	{
		welcomeback.SetActive (active);
		confirmSmall.SetActive (active);
		maskConfirm.SetActive (active);

	}

	public bool ShowingFullPopup()
	{
		return false;
	}


	/// <summary>
	/// The dialog that was open when a confirm was stacked on top of it. CloseStuff makes it
	/// popupOpen again when the confirm closes.
	/// </summary>
	public GameObject showingModalConfirm = null;
	/// <summary>
	/// While true, the next CloseStuff keeps the main mask on and clears this flag.
	/// </summary>
	public bool showingModalShop = false;


	/// <summary>
	/// Records the dialog as current, turns the mask on, plays the release sound and activates the
	/// dialog. It animates only when animate is true, and slideup then picks the slide over the
	/// pop-in.
	/// </summary>
	void OpenStuff(GameObject dialog, bool slideup = false, bool animate = false)
	{
		popupOpen = dialog;
		mask.SetActive (true);
		soundManager.PlayRelease ();
		dialog.SetActive (true);
		if (animate) {
			if (slideup) {
				StartCoroutine (SlideUpDialog (dialog));		
			} else {
				StartCoroutine (AnimateOpenDialog (dialog));		
			} 
		}
	}

	/// <summary>
	/// Pops the dialog from scale 0 up to 1.2 over 0.4 s, then settles to 1 over 0.1 s.
	/// Vector3.Lerp clamps its factor to 0–1, so a last frame with currentTime past totalTime
	/// cannot overshoot. At 60 fps the first phase takes about 24 frames. The final lines set scale
	/// 1 exactly and put back the position saved at the start.
	/// </summary>
	private IEnumerator AnimateOpenDialog(GameObject dialog)
	{
		dialog.transform.localScale = new Vector3(0,0,1);
		Vector3 originalPos = dialog.transform.localPosition;
		Vector3 destinationScale = new Vector3 (1.2f, 1.2f, 1f);
		Vector3 destinationScale2 = new Vector3 (1f, 1f, 1f);

		float currentTime = 0F;
		float totalTime =  0.4F;

		do {
			dialog.transform.localScale = Vector3.Lerp (new Vector3(0,0,1), destinationScale, currentTime / totalTime);
			currentTime += Time.deltaTime;
			yield return null;
		} while (currentTime <= totalTime);

		currentTime = 0f;
		totalTime =  0.1f;

		do {
			dialog.transform.localScale = Vector3.Lerp (destinationScale, destinationScale2, currentTime / totalTime);
			currentTime += Time.deltaTime;
			yield return null;
		} while (currentTime <= totalTime);

		dialog.transform.localScale = destinationScale2;
		dialog.transform.localPosition = originalPos;
	}

	/// <summary>
	/// Starts the dialog 1400 units below the local origin at x 0, not below its own x, and moves
	/// it to its original local position over 0.2 s.
	/// </summary>
	private IEnumerator SlideUpDialog(GameObject dialog)
	{
		Vector3 startPos = new Vector3 (0,-1400,0);
		Vector3 destinationPos = dialog.transform.localPosition;
		dialog.transform.localPosition = startPos;

		float currentTime = 0F;
		float totalTime =  0.2F;

		do {
			dialog.transform.localPosition = Vector3.Lerp (startPos, destinationPos, currentTime / totalTime);
			currentTime += Time.deltaTime;
			yield return null;
		} while (currentTime <= totalTime);
	}

	/// <summary>
	/// Does nothing when no dialog is open. It hides the current dialog and plays the back sound.
	/// </summary>
	void CloseStuff()
	{
		if (popupOpen == null) {
			return;
		}
		popupOpen.SetActive(false);
		popupOpen = null;
		soundManager.PlayBackSound ();
		// A confirm stacked over another dialog hides only its own mask and makes the dialog
		// underneath current again, so the main mask stays on. When the confirm opened with
		// nothing underneath, showingModalConfirm is null and the main mask goes off below.
		if (showingModalConfirm != null) {
			maskConfirm.SetActive (false);
			popupOpen = showingModalConfirm;
			showingModalConfirm = null;
			return;
		}

		if (showingModalShop) {
			showingModalShop = false;
			return;
		}

		mask.SetActive (false);

	}

    /// <summary>
    /// Only the Watch result asks the platform layer to play an ad; any other result does nothing.
    /// </summary>
    public void OpenVideoad()
    {
        string title = "Dude!\nWanna Get Higher?"; 
        string subtitle = "Check out this ad and all your strains will be twice as profitable for the next 4 hours!";
        string couponSubtitle = "Watch another video to refresh your bonus timer dude!";

        Facade.I.Popups.ShowVideoAdPopup(title, subtitle, couponSubtitle,
            (VideoAdPopup.Result result) =>
            {
                switch(result)
                {
                    case VideoAdPopup.Result.Watch:
                        gameController.platformUtils.ShowVideoAd( ); 
                        break;
                }
            }
        );
    }

    /// <summary>
    /// Returns at once if the confirm is already showing, so a second message while one is up is
    /// dropped. Whatever was open is kept as the dialog underneath before the confirm pops in with
    /// the scale animation.
    /// </summary>
    public void ShowConfirmSmall(string title, string msg, ConfirmDelegate confirmYes, bool yesno)
	{
		if (popupOpen == confirmSmall) {
			return;
		}
		showingModalConfirm = popupOpen;
		OpenStuff (confirmSmall, false, true);

        // Finds its children by path, so the dialog must have Title, Container/Subtext, OkBtn,
        // YesBtn and NoBtn under it.
        Text smallTitle  		= confirmSmall.transform.Find("Title").GetComponent<Text>();
		Text subText 			= confirmSmall.transform.Find("Container/Subtext").GetComponent<Text>();
		smallTitle.text 		= title;
		subText.text 			= msg;

		Button okBtn 			= confirmSmall.transform.Find("OkBtn").GetComponent<Button> ();
		Button yesBtn 			= confirmSmall.transform.Find("YesBtn").GetComponent<Button>();
		Button noBtn 			= confirmSmall.transform.Find("NoBtn").GetComponent<Button>();
		if (yesno) {
			// Old listeners are removed first because the same dialog object is reused; without
			// this, earlier callbacks would run too. The No button gets no listener here.
			yesBtn.onClick.RemoveAllListeners ();
			yesBtn.onClick.AddListener (()=> {
				// Closing comes before the callback, so popupOpen no longer equals confirmSmall
				// and a confirm opened from inside the callback is not blocked by the guard above.
				CloseConfirm();
				confirmYes.Invoke();
			});

			okBtn.gameObject.SetActive (false);
			yesBtn.gameObject.SetActive (true);
			noBtn.gameObject.SetActive (true);
		} else {
			okBtn.gameObject.SetActive (true);
			yesBtn.gameObject.SetActive (false);
			noBtn.gameObject.SetActive (false);

			okBtn.onClick.RemoveAllListeners ();
			okBtn.onClick.AddListener (()=> {
				CloseConfirm();
				confirmYes.Invoke();
			});	
		}


	}

	public void CloseConfirm()
	{
		CloseStuff ();
	}

	public void AgreedPrivacy()
	{
		showedPrivacy = true;
		gameController.platformUtils.SavePPI ();
	}

	/// <summary>
	/// Stopping by name only works for coroutines started with the string overload, which is why
	/// both notification coroutines are started by name. A banner that is already showing restarts
	/// its pop-in, and its scale is reset to 0 before the animation.
	/// </summary>
	public void OpenNotification(string title,string subtitle, int bizIndex)
	{
		if (notification.activeSelf) {
			StopCoroutine ("NotifyAnimation");
			StopCoroutine ("NotifyAnimationClose");
		}
		soundManager.PlayPurchase ();
		notification.SetActive (true);
		Text notifyTitle  		= notification.transform.Find("Title").GetComponent<Text>();
		Text notifySubtitle 	= notification.transform.Find("Subtitle").GetComponent<Text>();
        Image img = notification.transform.Find("ItemImg").GetComponentInChildren<Image>();
		notifyTitle.text = title;
		notifySubtitle.text = subtitle;
		notification.transform.localScale = new Vector3(0,0,1);
		StartCoroutine ("NotifyAnimation");
	}

	/// <summary>
	/// Resets the early-close flag, pops the banner to 1.1 and back to 1 like AnimateOpenDialog,
	/// holds it for 4 seconds, then closes it unless CloseNotificationEarly already has.
	/// </summary>
	private IEnumerator NotifyAnimation()
	{
		notificationClosedEarly = false;
		Vector3 destinationScale = new Vector3 (1.1f, 1.1f, 1f);
		Vector3 destinationScale2 = new Vector3 (1f, 1f, 1f);

		float currentTime = 0F;
		float totalTime =  0.4F;

		do {
			notification.transform.localScale = Vector3.Lerp (new Vector3(0,0,1), destinationScale, currentTime / totalTime);
			currentTime += Time.deltaTime;
			yield return null;
		} while (currentTime <= totalTime);

		currentTime = 0f;
		totalTime =  0.1f;

		do {
			notification.transform.localScale = Vector3.Lerp (destinationScale, destinationScale2, currentTime / totalTime);
			currentTime += Time.deltaTime;
			yield return null;
		} while (currentTime <= totalTime);

		yield return new WaitForSeconds (4);
		if (!notificationClosedEarly) {
			StartCoroutine ("NotifyAnimationClose");
		}
	}
	private bool notificationClosedEarly = false;

	/// <summary>
	/// Setting the flag first stops the 4-second timer in NotifyAnimation from starting a second
	/// close.
	/// </summary>
	public void CloseNotificationEarly()
	{
		notificationClosedEarly = true;
		StartCoroutine ("NotifyAnimationClose");
	}

	/// <summary>
	/// Each frame moves the scale 20% of the remaining way toward zero, for about 0.2 s, then
	/// deactivates the banner. At 60 fps that is about 12 frames, leaving a scale near 0.8^12 ≈
	/// 0.07 just before it disappears.
	/// </summary>
	private IEnumerator NotifyAnimationClose()
	{
		float currentTime = 0F;

		do {
			notification.transform.localScale = Vector3.Lerp(notification.transform.localScale , new Vector3(0,0,1), 0.2f);
			currentTime += Time.deltaTime;
			yield return null;
		} while (currentTime <= 0.2f);

		notification.SetActive (false);
	}

	/// <summary>
	/// The right-hand buttons take the opposite flag because GameController's method is phrased as
	/// hiding.
	/// </summary>
	public void ShowAllButtons(bool show)
	{
		menuButton.SetActive (show);
		gameController.HideRightButtons (!show);
	}

	/// <summary>
	/// True only once the tutorial has reached Done.
	/// </summary>
	public bool CheckTutorial()
	{
		return (gameController.gameState.tutorialStep == GameController.TutorialStep.Done);
	}


	// individual tutorials
	public void ClearTutorials()
	{
		// Needs at least one business; every per-business tutorial hint lives on Businesses[0].
		gameController.Businesses [0].ShowDrillerTutorial (false);
		gameController.ShowWaitForRocketTutorial(false);
		gameController.Businesses [0].ShowMineTutorial (false);
		gameController.Businesses [0].ShowBossTutorial (false);
		ShowNextMineTutorial (false);
		gameController.ShowLaunchPadUpgradeTutorial (false);
		gameController.ShowLaunchPadAlert (false);
	}

	public void ShowAlertPopup(string alert)
	{
		// The callback is empty, so closing the alert has no further effect.
		Facade.I.Popups.ShowAlertPopup(alert,
        (AlertPopup.Result result) =>
        {
                
        },
        "OK",null,0);
			
	}
	
	public void ShowOKPopup(string alert)
	{
		Facade.I.Popups.ShowOKPopup(alert,
                                            (AlertPopup.Result result) =>
		                                    {
                
                                            },"OK"
        );
			
	}

	/// <summary>
	/// Relies on the order of the TutorialStep values: every step before Upgrade_Launchpad hides
	/// the menu and right-hand buttons. Each case logs an analytics event, shows its own hint and
	/// hides the previous step's. Only Welcome moves to the next step from here, when the player
	/// presses OK.
	/// </summary>
	public void OpenTutorial()
	{
        Debug.Log("Open Tutorial " + gameController.gameState.tutorialStep);
		if (gameController.gameState.tutorialStep < GameController.TutorialStep.Upgrade_Launchpad) {
			ShowAllButtons (false);
		} else {
			ShowAllButtons (true);
		}
		switch (gameController.gameState.tutorialStep) {
		case GameController.TutorialStep.Welcome:
            gameController.platformUtils.SendEvent ("Tutorial 1 Welcome");
            Facade.I.Popups.ShowAlertPopup("Let's get digging for that MELANIUM and make our Galaxy GREAT again!",
                                            (AlertPopup.Result result) =>

                                            {
                                                   gameController.NextTutorial();
                                            },"OK");
			break;
		case GameController.TutorialStep.Digger_Bot:
            gameController.platformUtils.SendEvent ("Tutorial 2 Driller");
			gameController.Businesses [0].ShowDrillerTutorial (true, 0);
			break;
		case GameController.TutorialStep.Digger_Bot2:
            gameController.platformUtils.SendEvent ("Tutorial 3 Driller");
			gameController.Businesses [0].ShowDrillerTutorial (true, 1);
			break;
		case GameController.TutorialStep.Wait_For_Rocket:
            gameController.platformUtils.SendEvent ("Tutorial 4 Rocket");
			gameController.ShowWaitForRocketTutorial(true);
			gameController.Businesses [0].ShowDrillerTutorial (false);
			break;
		case GameController.TutorialStep.Upgrade_Mine:
            gameController.platformUtils.SendEvent ("Tutorial 5 Upgrade");
			gameController.ShowWaitForRocketTutorial (false);
			gameController.Businesses [0].ShowMineTutorial (true);
			break;
		case GameController.TutorialStep.Get_Boss:
            gameController.platformUtils.SendEvent ("Tutorial 6 Boss");
			gameController.Businesses [0].ShowMineTutorial (false);
			gameController.Businesses [0].ShowBossTutorial (true);
			break;
		case GameController.TutorialStep.Next_Mine:
            
            gameController.platformUtils.SendEvent ("Tutorial 7 Next Mine");
            // The mine location is updated first, and the next-mine hint follows two seconds later
            // through PauseThenShowNextMine.
            gameController.UpdateMineLocation();
			StartCoroutine (PauseThenShowNextMine ());
			break;
		case GameController.TutorialStep.Upgrade_Launchpad:
            gameController.platformUtils.SendEvent ("Tutorial 8 Launchpad Upgrade");
			ShowNextMineTutorial (false);
            
			break;
		case GameController.TutorialStep.Done:
			gameController.ShowLaunchPadUpgradeTutorial (false);
			break;
		}
	}

	private IEnumerator PauseThenShowNextMine()
	{
		yield return new WaitForSeconds (2.0f);
		ShowNextMineTutorial (true);
	}

	public void ShowNextMineTutorial(bool show)
	{
		nextMineTutorial.SetActive (show);
	}
    
    
	public void ShowBlowUpIndicator(bool show)
	{
		// Showing an indicator that is already visible returns early; hiding always applies.
		// ShowNextMineIndicator below behaves the same way.
		if (show && blowUpTutorial.activeSelf) {
			return;
		}

		blowUpTutorial.SetActive (show);
	}

	public void ShowNextMineIndicator(bool show)
	{
		if (show && nextMineIndicator.activeSelf) {
			return;
		}

		nextMineIndicator.SetActive (show);
	}

	public void CloseTutorial()
	{
		
	}


	public void OpenMenu()
	{
		ShowToolboxMenu();
    }

    #region Settings 
    public void ExitGameBtn()
    {
        // Application.Quit has no effect in the editor, so only the log line shows there.
        Application.Quit();
        Debug.Log("Exit");
    }

    private void DoNothing()
    {

    }

    public void TrackFacebookToggle()
    {
        // Flips the stored opt-out flag on each call.
        gameController.gameState.trackFacebookOff = !gameController.gameState.trackFacebookOff;
        UpdateTrackFacebookCheck();

    }

    public void UpdateTrackFacebookCheck()
    {
    }
    #endregion

    #region Share and Stats 
    public void StatsFacebook()
    {
        // Every outside link in this region first sets platformUtils.goingToBackgroundForAd to
        // true, then opens the page with Application.OpenURL.
        gameController.platformUtils.goingToBackgroundForAd = true;
        Application.OpenURL("https://www.facebook.com/PotFarmHighProfits");
    }

    public void SyncFacebook()
    {
    }

    public void StatsInstagram()
    {
        gameController.platformUtils.goingToBackgroundForAd = true;
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }

    public void StatsTwitter()
    {
        gameController.platformUtils.goingToBackgroundForAd = true;
        Application.OpenURL("https://twitter.com/examplestudio/");
    }

    public void OpenTerms()
    {
        gameController.platformUtils.goingToBackgroundForAd = true;
        Application.OpenURL("http://www.studio.example/terms/");
    }

    public void OpenPrivacy()
    {
        gameController.platformUtils.goingToBackgroundForAd = true;
        Application.OpenURL("http://www.studio.example/privacy/");
    }

    public void ShareFacebook() {
    }
    #endregion


    #region Top Panel 
    public void ShowOfflineMsg()
	{ 
        // OK-only dialog whose callback, TryPFAgain, only writes a log line.
        ShowConfirmSmall("Offline!", "You must be online to play this game. Try again?", TryPFAgain, false);
    }

	void TryPFAgain()
	{
        Debug.Log("Try Playfab Login");
    }
    #endregion
    
    void Update()
    {
        // Nothing, including the Escape handling, runs until the game controller reports loaded.
        if (!gameController.loaded)
        {
            return;
        }

        UpdateText();

        if (Input.GetKeyDown (KeyCode.Escape)) {
			// popupOpen is set only through OpenStuff, so Escape quits the app unless an in-scene
			// dialog such as the confirm is up; in that case it closes that dialog instead.
			if (popupOpen == null) {
				Application.Quit ();
			}else{
				CloseStuff ();
			}
        }
		
    }


    public void NotConnected()
    {
        // OK-only messages with a callback that does nothing; Banned below works the same way.
        ShowConfirmSmall("Problem Connecting!", "Try again with a better data connection.", DoNothing, false);
    }

    public void Banned()
    {
        ShowConfirmSmall("Uh Oh!", "This account has been banned.", DoNothing, false);
    }

    public void ShowVideoBonus()
    {
        // Music comes back only if the player's audio setting is on, then a thank-you alert is
        // shown.
        SwitchSoundForAds(true);
        Facade.I.Popups.ShowMenuAlertPopup("Thanks for tuning in!", "Enjoy your bonus!\nWatch ads any time to reset the timer.");
    }

    /// <summary>
    /// Turning on respects the audioOn setting; turning off always disables. Both act on element 1
    /// of the array Init collected.
    /// </summary>
    public void SwitchSoundForAds(bool on)
    {
        if (on)
        {
            audioSource[1].enabled = gameController.gameState.audioOn;
        }
        else
        {
            audioSource[1].enabled = false;
        }
    }

    private void UpdateMultiplierTexts()
    {
        boosterMultiplier = gameController.CurrentPlanetBoosterMultiplier;
        // A multiplier above 1 shows as, for example, "3x"; a multiplier of 1 or less clears both
        // labels.
        string multiplierStr = boosterMultiplier > 1 ? boosterMultiplier + "x" : string.Empty;
        SetMultiplierTexts(multiplierStr);
    }

    private void SetMultiplierTexts(string text)
    {
        totalCashMultiplier.text = text;
        idleCashMultiplier.text = text;
    }

    /// <summary>
    /// The cash value on screen, which counts up toward the real total instead of jumping.
    /// </summary>
    double tempCash = 0;
	void UpdateText() {
		
        UpdateMultiplierTexts();
        UpdateTotalExtractionPerSec();

		// An increase tweens the displayed value over 0.5 s with DOTween, and the completion
		// callback snaps it to the exact total. A decrease, such as spending, shows at once.
		// Example: 100 to 200 counts up over half a second, while 200 to 50 shows 50 on the next
		// frame.
		if (tempCash < gameController.gameState.totalCash) {
			DOTween.To( ()=>tempCash, x=>tempCash=x, gameController.gameState.totalCash, .5f).OnComplete(()=>{
				tempCash = gameController.gameState.totalCash;
			});
		} else {
			tempCash = gameController.gameState.totalCash;
		}
		
		totalText.text = NumberUtils.GetNumberString(tempCash,false,true);

        string suffixStr = NumberUtils.GetNumberString(tempCash, true, false);
		diamondText.text = gameController.gameState.totalCoin.ToString();

		// The suffix is cut to at most 10 characters so a long word cannot overflow its label.
		if (suffixStr.Length > 10) {
            suffixStr = suffixStr.Substring(0, 10);
		}
		totalTextSuffix.text = suffixStr;
	}
	
    private void OnEnable()
    {
        // The subscription here and its removal in OnDisable are paired, so a disabled HUD is not
        // called when a planet's booster changes.
        Planet.BoosterChangedEvent += UpdateMultiplierTexts;
    }
    
    private void OnDisable()
    {
        Planet.BoosterChangedEvent -= UpdateMultiplierTexts;
    }
}
