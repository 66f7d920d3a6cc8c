/*
 * Loads all of the game's display text from XML files into public static fields, so any script can
 * read a string such as GameText.okText without a reference to this component. Start takes the
 * saved language index from the SaveLoad component on the GameManager object and passes it to
 * selectFolder. For the English folder, selectFolder fills everything from the English XML assets
 * bundled under Resources; for any other folder it calls loadXML, which reads that language's
 * files from disk. Each Parse method handles one file, loading both the chosen language and the
 * bundled English copy, and for most values uses English wherever the language file has nothing.
 * ParseMenuXML must run before ParseTutorialXML, because tutorial lines have %name% markers
 * replaced by key names, and mouse buttons resolve to the menu's click strings. Every parse
 * assigns new lists, so after a language change any list a caller kept from before still holds the
 * old language.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// The text itself lives in static fields, so every instance shares one set of strings and callers
/// read them as GameText.fieldName. The instance fields near the end only decide which files the
/// next parse reads, and supply the key bindings used in tutorial text.
/// </summary>
public class GameText : MonoBehaviour {

	private string languagePath;
	/// <summary>
	/// Filled by ParseDroidXML from every text/droidHurt element of DroidText.xml. Like each droid
	/// list down to rdslkSpawnText, it holds all of the chosen language's entries when that file
	/// has at least one, and otherwise all of the English entries. The two sources are never mixed
	/// within one list.
	/// </summary>
	public static List<string> droidHurtText;
	public static List<string> droidRestText;
	public static List<string> droidResumeText;
	/// <summary>
	/// The spawn lists from here to rdslkSpawnText each take the element whose name is the field
	/// name minus the Text suffix, for example watuSpawnText from text/watuSpawn. The same holds
	/// for the hurt, rest and resume lists above.
	/// </summary>
	public static List<string> watuSpawnText;
	public static List<string> odeeSpawnText;
	public static List<string> docSpawnText;
	public static List<string> itceSpawnText;
	public static List<string> hammieSpawnText;
	public static List<string> madichinSpawnText;
	public static List<string> mogeySpawnText;
	public static List<string> pinkrtonSpawnText;
	public static List<string> drillbuttSpawnText;
	public static List<string> rdslkSpawnText;
	/// <summary>
	/// Filled by ParseBuildingXML from text/powerPlaced in BuildingText.xml. Each placed list
	/// through scrotePlacedText reads the element named like the field without the Text suffix, and
	/// follows the same whole-list fallback to English as the droid lists.
	/// </summary>
	public static List<string> powerPlacedText;
	public static List<string> gofuPlacedText;
	public static List<string> poundPlacedText;
	public static List<string> superheroPlacedText;
	public static List<string> scrapPlacedText;
	public static List<string> magnetPlacedText;
	public static List<string> messPlacedText;
	public static List<string> hivePlacedText;
	public static List<string> rustPlacedText;
	public static List<string> scrotePlacedText;
	/// <summary>
	/// ParseHostXML fills this list and the win, lose, dead, upset and intro lists from the
	/// startMessage, winMessage, loseMessage, deadMessage, upsetMessage and introMessage elements
	/// of HostText.xml, so the element names do not match the field names.
	/// </summary>
	public static List<string> hostStartText;
	public static List<string> hostWinText;
	public static List<string> hostLoseText;
	public static List<string> hostDeadText;
	public static List<string> hostUpsetText;
	public static List<string> hostIntroText;
	/// <summary>
	/// Has 51 slots so that a challenge number from 1 to 50 can index it directly. Slot 0 holds the
	/// very list assigned to hostIntroText, not a copy. A challenge with no lines in either file
	/// gets an empty list, never null.
	/// </summary>
	public static List<string>[] hostChallengeText;
	/// <summary>
	/// Gathers every text/lastLevelUnlocked element of HostText.xml, using the same whole-list
	/// English fallback as the message lists.
	/// </summary>
	public static List<string> hostLastLevelUnlocked;
	/// <summary>
	/// The host strings from here to hostEnergyDroid come from the first doYouWantToBuy, cantBuy,
	/// noMoney, purchased, cancelPurchase, maxInventory and energyDroid elements of HostText.xml.
	/// Each one falls back to English on its own.
	/// </summary>
	public static string hostDoYouWantToBuy;
	public static string hostCantBuy;
	public static string hostNoMoney;
	public static string hostPurchased;
	/// <summary>
	/// Read from the cancelPurchase element of HostText.xml, whereas cancelPurchaseText reads an
	/// element of the same name from UIText.xml, so the two strings can differ.
	/// </summary>
	public static string hostCancelPurchased;
	public static string hostMaxInventory;
	public static string hostEnergyDroid;
	/// <summary>
	/// Filled by ParsePlayerXML from text/playerHurt in PlayerText.xml; playerPoisonedText comes
	/// from text/playerPoisoned in the same file.
	/// </summary>
	public static List<string> playerHurtText;
	public static List<string> playerPoisonedText;
	/// <summary>
	/// Always holds exactly 29 strings, matched by position to the text/uiText elements. Positions
	/// the chosen language lacks take the English element at the same index, so a translation must
	/// keep the English order for the entries it does supply.
	/// </summary>
	public static List<string> uiText;
	/// <summary>
	/// Holds exactly 27 strings from text/uiBackStoryText, filled position by position with the
	/// same per-index English fallback as uiText.
	/// </summary>
	public static List<string> uiBackStoryText;
	/// <summary>
	/// This string and those down to okText are read by ParseUIXML from UIText.xml. Each comes from
	/// the first element named like the field with any Text suffix dropped, except that okText
	/// reads okButton and stopSpinerText reads stopSpinner.
	/// </summary>
	public static string strategyActivated;
	public static string onAirText;
	public static string offAirText;
	public static string reconfiguration;
	public static string useSliderText;
	public static string useSliderControllerText;
	public static string showSignsText;
	public static string showSignsControllerText;
	public static string stopSpinerText;
	public static string purchaseText;
	public static string notEnoughMoneyText;
	public static string maximumInventoryText;
	public static string buyText;
	public static string cancelPurchaseText;
	public static string okText;
	/// <summary>
	/// Most keyboard/controller pairs from here to controllerHelp are read by ParseUIXML from
	/// UIText.xml elements named exactly like the field, each with its own fallback to English.
	/// </summary>
	public static string keyboardLeftRight;
	public static string controllerLeftRight;
	public static string keyboardCameraSpin;
	public static string controllerCameraSpin;
	public static string keyboardToggleZoom;
	public static string controllerToggleZoom;
	public static string keyboardEnterLaunchpad;
	public static string controllerEnterLaunchpad;
	public static string keyboardSpawn;
	public static string controllerSpawn;
	public static string keyboardSpawnQueue;
	public static string controllerSpawnQueue;
	public static string keyboardStratQueue;
	public static string controllerStratQueue;
	public static string keyboardHook;
	public static string controllerHook;
	public static string keyboardSpinner;
	public static string controllerSpinner; 
	public static string keyboardSpinnerCoins;
	public static string controllerSpinnerCoins;
	public static string keyboardSelectBuilding;
	public static string controllerSelectBuilding;
	public static string keyboardPlaceBuilding;
	public static string controllerPlaceBuilding;
	public static string keyboardCancelBuilding;
	public static string controllerCancelBuilding;
	public static string keyboardStratCam;
	public static string controllerStratCam;
	public static string keyboardInStratCam;
	public static string controllerInStratCam;
	public static string keyboardExitStratCam;
	public static string controllerExitStratCam;
	public static string keyboardHelp;
	public static string controllerHelp;
	/// <summary>
	/// controllerActivated and keyboardActivated, then the ClearDroid pair below, also come from
	/// UIText.xml elements with the same names as the fields.
	/// </summary>
	public static string controllerActivated;
	public static string keyboardActivated;
	public static string keyboardClearDroid;
	public static string controllerClearDroid;
	/// <summary>
	/// keyboardDroid and controllerDroid are set to one and the same string from text/droidEnergy.
	/// The Odee, ITCE and Pinkrton pairs likewise each share one string, taken from useOdee,
	/// useItce and usePinkrton.
	/// </summary>
	public static string keyboardDroid;
	public static string controllerDroid;
	public static string keyboardOdee;
	public static string controllerOdee;
	public static string controllerITCE;
	public static string keyboardITCE;
	public static string keyboardPinkrton;
	public static string controllerPinkrton;
	/// <summary>
	/// challengeMaker, returnToStudio, retryThisChallenge, buildingOverText, droidOverText and the
	/// legend strings are read from UIText.xml elements with the same names as the fields.
	/// </summary>
	public static string challengeMaker;
	public static string returnToStudio;
	public static string retryThisChallenge;
	public static string buildingOverText;
	public static string droidOverText;
	public static string legendRemoveDroids;
	public static string legendRemoveBuildings;
	public static string legendStratCamKeyboard;
	public static string legendStratCamController;
	public static string legendThumbstick;
	public static string legendDpad;
	/// <summary>
	/// saveText through uploadText come from the UIText.xml elements save, load, launchpad,
	/// smallSign, mediumSign, largeSign, wall, createBuilding, droidsOut and upload.
	/// </summary>
	public static string saveText;
	public static string loadText;
	public static string launchpadText;
	public static string smallSignText;
	public static string mediumSignText;
	public static string largeSignText;
	public static string wallText;
	public static string createBuildingText;
	public static string droidsOutText;
	public static string uploadText;
	/// <summary>
	/// Holds exactly 12 strings, matched by position to text/sliderText in UIText.xml, with
	/// per-index English fallback.
	/// </summary>
	public static List<string> difficultyText;
	/// <summary>
	/// ParseMenuXML reads objectiveHeaderText, and the level builder, reward, rank, inventory,
	/// difficulty and minutes strings below, from under text/leftScreen in MenuText.xml.
	/// </summary>
	public static string objectiveHeaderText;
	public static string selectText;
	public static string rewardHeaderText;
	public static string levelBuilderText;
	public static string rank2buildingsText;
	public static string challengeMasterText;
	public static string increaseInventoryText;
	public static string infiniteInventoryText;
	public static string normalText;
	public static string hardText;
	public static string ultraText;
	public static string easyText;
	public static string minutesText;
	/// <summary>
	/// Filled from text/rightScreen in MenuText.xml, like the strings below it down to
	/// scoringBonusText; challenge1Text reads text/rightScreen/challenge1.
	/// </summary>
	public static string leaderboardText;
	public static string challenge1Text;
	public static string playerBestText;
	public static string forText;
	public static string beatText;
	public static string levelEditorText;
	public static string loadingScoresText;
	public static string highScoreText;
	public static string scoringBonusText;
	/// <summary>
	/// The cycle, launch, skirmish, terrain, planet and box strings down to supplyBoxText come from
	/// text/centerScreen in MenuText.xml.
	/// </summary>
	public static string cycleLeft;
	public static string cycleRight;
	public static string clickLaunch;
	public static string controllerCycleLeft;
	public static string controllerCycleRight;
	public static string controllerLaunch;
	public static string offAirSkirmishText;
	public static string snowText;
	public static string desertText;
	public static string forestText;
	public static string alienText;
	public static string moonText;
	public static string quarterPlanetText;
	public static string halfPlanetText;
	public static string fullPlanetText;
	public static string selectionBoxText;
	public static string supplyBoxText;
	/// <summary>
	/// The strings from here to helpText are read from text/mainMenu in MenuText.xml.
	/// </summary>
	public static string returnToOptionsText;
	public static string menuHeadText;
	public static string returnToGameText;
	public static string optionsText;
	public static string resetChallengesText;
	public static string quitChallengeText;
	public static string quitGameText;
	public static string retryChallengeText;
	public static string returnToEditorText;
	public static string resetEditorText;
	public static string quitEditorText;
	public static string achievementsText;
	public static string helpText;
	/// <summary>
	/// The strings from here to viewTosText are read from text/confirmation in MenuText.xml,
	/// including the yes/no labels and the upload and terms texts.
	/// </summary>
	public static string quitChallengeWarningText;
	public static string quitChallengeConfirmText;
	public static string quitEditorWarningText;
	public static string quitEditorConfirmText;
	public static string retryChallengeWarningText;
	public static string retryChallengeConfirmText;
	public static string resetEditorWarningText;
	public static string resetEditorConfirmText;
	public static string resetChallengesWarningText;
	public static string resetChallengesConfirmText;
	public static string quitGameConfirmText;
	public static string confirmYesText;
	public static string confirmNoText;
	public static string tosAgreementText;
	public static string uploadLevelText;
	public static string uploadLanguageText;
	public static string uploadSpriteText;
	public static string viewTosText;
	/// <summary>
	/// optionsHeadText through returnToMenuText come from text/options in MenuText.xml.
	/// </summary>
	public static string optionsHeadText;
	public static string graphicsText;
	public static string audioText;
	public static string controlsText;
	public static string languageText;
	public static string spritesText;
	public static string returnToMenuText;
	/// <summary>
	/// graphicsHeadText through secondsText come from text/graphics, including the shared on/off
	/// labels.
	/// </summary>
	public static string graphicsHeadText;
	public static string bestQualityText;
	public static string normalQualityText;
	public static string fullscreenText;
	public static string windowText;
	public static string vsyncText;
	public static string bloodSpattersText;
	public static string droidNoirText;
	public static string onText;
	public static string offText;
	public static string confirmChangesText;
	public static string clickToConfirmText;
	public static string secondsText;
	/// <summary>
	/// The four audio strings come from text/audio in MenuText.xml.
	/// </summary>
	public static string audioHeadText;
	public static string musicVolumeText;
	public static string sfxVolumeText;
	public static string voiceVolumeText;
	/// <summary>
	/// controlHeadText and the control-screen labels down to reDirectDroidsText come from
	/// text/controls in MenuText.xml. A few of them read elements with other names, as noted at
	/// those fields.
	/// </summary>
	public static string controlHeadText;
	public static string keyboardText;
	public static string controllerText;
	public static string defaultControlsText;
	public static string runLeftText;
	public static string runRightText;
	public static string launchHookText;
	public static string droidControlText;
	public static string selectItemText;
	public static string strategyCamText;
	/// <summary>
	/// Read from text/controls/enterRocket; zoomOutText below is read from text/controls/zoom.
	/// </summary>
	public static string zoomInText;
	public static string returnBuildingText;
	public static string zoomOutText;
	public static string spinnerText;
	public static string spinCameraText;
	public static string droid1Text;
	public static string droid2Text;
	public static string droid3Text;
	public static string droid4Text;
	public static string droid5Text;
	public static string confirmText;
	public static string cancelText;
	public static string keyConfirmText;
	/// <summary>
	/// Also returned by getKeyString for KeyCode.Mouse0, as rightClickText is for Mouse1. Tutorial
	/// strings that name a mouse button therefore use the wording parsed here.
	/// </summary>
	public static string leftClickText;
	public static string rightClickText;
	public static string helpScreenText;
	public static string droidNoticeText;
	public static string droidNoticeControllerText;
	public static string dPadNoticeText;
	public static string runText;
	public static string aimHookText;
	public static string openMenuText;
	public static string startText;
	public static string leftStickText;
	public static string rightStickText;
	public static string basicControlsText;
	public static string spawnControlsText;
	public static string droidQuickKeysText;
	public static string doubleLeftClickText;
	public static string onBuildingIconText;
	public static string clickAheadOfDroidsText;
	/// <summary>
	/// Holds exactly 10 strings, matched by position to text/controls/droidList, with per-index
	/// English fallback.
	/// </summary>
	public static List<string> droidListText;
	public static string packAwayBuildingText;
	public static string clearDroidQueueText;
	public static string reDirectDroidsText;
	/// <summary>
	/// Read from text/confirmExit directly under the root, as are the enterTitle, enterObjective
	/// and enterSecondary strings that follow.
	/// </summary>
	public static string confirmExitText;
	public static string enterTitleText;
	public static string enterObjectiveText;
	public static string enterSecondaryText;
	/// <summary>
	/// buildingHeadText, launchpadHeadText, and the apply, delay, gap, queue, rocket and flag
	/// labels below are read from text/building in MenuText.xml.
	/// </summary>
	public static string buildingHeadText;
	public static string	launchpadHeadText;
	public static string applyText;
	public static string delayText;
	public static string queueDelayText;
	public static string randomText;
	public static string minimumText;
	public static string maximumText;
	public static string minimumGapText;
	public static string gapText;
	public static string decreaseText;
	/// <summary>
	/// Read from text/building/time, while timeLimitText reads text/objective/time; the two
	/// elements are separate.
	/// </summary>
	public static string timeText;
	public static string loopQueueText;
	public static string rocketAtStartText;
	public static string isAiText;
	public static string isActiveText;
	public static string isInvincibleText;
	public static string isGiantText;
	public static string numberPlaceText;
	/// <summary>
	/// createLoadHeadText, noticeText, createLabelText, loadLabelText and createPlaceText come from
	/// text/createLoad.
	/// </summary>
	public static string createLoadHeadText;
	public static string noticeText;
	public static string createLabelText;
	public static string loadLabelText;
	public static string createPlaceText;
	/// <summary>
	/// Read from text/prizes/prizeHead in MenuText.xml.
	/// </summary>
	public static string prizeHeadText;
	/// <summary>
	/// Holds exactly 25 strings, matched by position to text/prizes/prizeList, with per-index
	/// English fallback.
	/// </summary>
	public static List<string> prizeListText;
	/// <summary>
	/// textureHeadText and the ground, underground, sky, trees, distant, density and distance
	/// labels come from text/texture.
	/// </summary>
	public static string textureHeadText;
	public static string groundText;
	public static string undergroundText;
	public static string skyText;
	public static string treesText;
	public static string distantText;
	public static string densityText;
	public static string distanceText;
	/// <summary>
	/// rewardHeadText and reward1Text to reward3Text come from text/rewards.
	/// </summary>
	public static string rewardHeadText;
	public static string reward1Text;
	public static string reward2Text;
	public static string reward3Text;
	/// <summary>
	/// objectiveHeadText and the collect, destroy, survive, time limit, score and placeholder
	/// strings come from text/objective.
	/// </summary>
	public static string objectiveHeadText;
	public static string collectText;
	public static string destroyText;
	public static string surviveText;
	/// <summary>
	/// Read from text/objective/time, not from an element named timeLimit.
	/// </summary>
	public static string timeLimitText;
	public static string scoreText;
	public static string namePlaceText;
	public static string timePlaceText;
	public static string scorePlaceText;
	/// <summary>
	/// presetsHeadText and usePresetsText come from text/presets; the three language strings below
	/// come from text/language.
	/// </summary>
	public static string presetsHeadText;
	public static string usePresetsText;
	public static string languageHeadText;
	public static string notice1Text;
	public static string notice2Text;
	/// <summary>
	/// Read from text/sprites/spritesHead; spriteNoticeText comes from text/sprites/notice.
	/// </summary>
	public static string spriteHeadText;
	public static string spriteNoticeText;
	public static string copyrightText;
	public static string pressToStartText;
	public static string uploadProgressText;
	public static string uploadSuccessText;
	public static string uploadFailedText;
	/// <summary>
	/// ParseLockerXML fills the strings from here to spawnText from LockerText.xml root elements
	/// named like the field without the Text suffix, for example shiniesText from text/shinies.
	/// </summary>
	public static string shiniesText;
	public static string hookText;
	public static string useBuzzerText;
	public static string getCashText;
	public static string getSackText;
	public static string getSacksText;
	public static string getSpeedText;
	public static string getGloveText;
	public static string getChipText;
	public static string getSyringeText;
	public static string getStopwatchText;
	public static string avoidShardText;
	public static string collectPrizeText;
	public static string wasteText;
	public static string coreText;
	public static string spawnText;

	/// <summary>
	/// challenge2Text, landText and hurtText are the list fields of LockerText.xml. They are read
	/// from text/challenge2, text/land and text/hurt with the whole-list English fallback.
	/// </summary>
	public static List<string> challenge2Text;
	public static List<string> landText;
	public static List<string> hurtText;
	/// <summary>
	/// Holds one entry per standard level, in order, so index 0 holds level1 and index 49 holds
	/// level50.
	/// </summary>
	public static List<levelText> levelInfoText;
	/// <summary>
	/// Holds one entry for each tutorialN element found, in unbroken numeric sequence, in the
	/// document that ParseTutorialXML reads.
	/// </summary>
	public static List<tutorialText> tutorialInfoText;
	/// <summary>
	/// Read from text/title in TipText.xml; tipsText gathers every text/tip element.
	/// </summary>
	public static string tipsTitle;
	public static List<string> tipsText;

	/// <summary>
	/// Set from SaveLoad.languageFolders by selectFolder, and only ever compared with "English".
	/// The files themselves are read from SaveLoad.languagePaths at the same index.
	/// </summary>
	private string languagePack = "default"; 

	/// <summary>
	/// Static, so it is shared by every GameText. loadXML sets it and selectFolder clears it; Start
	/// consults it to decide whether to load.
	/// </summary>
	private static bool xmlLoaded = false;
	/// <summary>
	/// Index into SaveLoad.languageFolders and SaveLoad.languagePaths. Every Parse method uses it
	/// to locate its file on disk.
	/// </summary>
	private int currentLanguage;

	/// <summary>
	/// Supplies the saved language in Start and, through controlKey, the current key and button
	/// bindings written into tutorial text.
	/// </summary>
	private SaveLoad saveload;
	/// <summary>
	/// Runs the first load. It assigns saveload before any parse, because tutorial conversion reads
	/// key bindings from it.
	/// </summary>
	void Start () {
		// GameObject.Find returns null when no object is named GameManager, and calling
		// GetComponent on that null then throws. The scene therefore needs an object of that name
		// carrying a SaveLoad component.
		saveload =  GameObject.Find("GameManager").GetComponent<SaveLoad>();
		// After an English load xmlLoaded is left false, so every GameText that starts later runs
		// selectFolder again. After any other language it is true, and later instances skip
		// loading.
		if (!xmlLoaded){
			selectFolder((int)saveload.language);
		}

	}

	/// <summary>
	/// Fills every field from the English XML assets under Resources, ignoring any language folder
	/// on disk. ParseMenuXML runs before ParseTutorialXML so that leftClickText and rightClickText
	/// are set when tutorial lines are converted.
	/// </summary>
	public void setDefault(){
		ParseDroidXML("DroidText.xml", true);
		ParseBuildingXML("BuildingText.xml", true);
		ParseHostXML("HostText.xml", true);
		ParsePlayerXML("PlayerText.xml", true);
		ParseUIXML("UIText.xml", true);
		ParseMenuXML("MenuText.xml", true);
		ParseLevelXML("LevelText.xml", true);
		ParseLockerXML("LockerText.xml", true);
		ParseTutorialXML("TutorialText.xml", true);
		ParseTipsXML("TipText.xml", true);
	}

	/// <summary>
	/// Public entry point for switching language at run time. It reparses every file even when the
	/// index equals the current one. Tutorial conversion may read bindings from saveload, so it
	/// expects Start to have run first.
	/// </summary>
	public void changeLanguage (int languageIndex){
		selectFolder(languageIndex);
	}

	/// <summary>
	/// Records the index, looks up the folder name and chooses the load path. An index outside
	/// SaveLoad.languageFolders throws before anything is parsed.
	/// </summary>
	void selectFolder(int languageIndex){
		
		currentLanguage = languageIndex;
		languagePack = SaveLoad.languageFolders[languageIndex];
		// Cleared so that loadXML's guard always lets the parse through for a new selection.
		xmlLoaded = false;
		// This is an exact, case-sensitive comparison: a folder named "english" takes the loadXML
		// path and reads its files from disk.
		if (languagePack == "English"){
			setDefault();
		}
		else{
			// Any other folder reads the language files from disk, with English filling whatever
			// they lack.
			loadXML();
		}
	}


	/// <summary>
	/// Parses every file for currentLanguage. If any parser throws, the flag below is never set, so
	/// the next GameText to start tries again.
	/// </summary>
	void loadXML () {
		if (!xmlLoaded){
			
			ParseDroidXML("DroidText.xml", false);
			ParseBuildingXML("BuildingText.xml", false);
			ParseHostXML("HostText.xml", false);
			ParsePlayerXML("PlayerText.xml", false);
			ParseUIXML("UIText.xml", false);
			ParseMenuXML("MenuText.xml", false);
			ParseLevelXML("LevelText.xml", false);
			ParseLockerXML("LockerText.xml", false);
			// ParseTipsXML runs before ParseTutorialXML here, the reverse of setDefault. Either
			// order works, because the tutorial parser needs only the menu strings to be loaded
			// first.
			ParseTipsXML("TipText.xml", false);
			ParseTutorialXML("TutorialText.xml", false);
		}
		// Marks the static text as loaded for all instances, which makes later Start calls skip
		// loading.
		xmlLoaded = true;
	}

	/// <summary>
	/// Builds two XmlDocuments. xmlDoc holds the chosen language: it is read from the language
	/// folder when the file exists there, and from the bundled English asset otherwise. xmlDoc1
	/// always holds the bundled English asset as the fallback source; with defaultOnly both refer
	/// to the English document. Each droid and spawn list is then rebuilt from xmlDoc, or entirely
	/// from xmlDoc1 when xmlDoc has no element of that name. The other Parse methods open their
	/// files with this same two-document scheme.
	/// </summary>
	void ParseDroidXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		// With a null resolver, the parser does not fetch external resources such as a DTD that
		// the language file refers to.
		xmlDoc.XmlResolver = null;
		Debug.Log(languagePath + xmlfile);
		if (!defaultOnly){
			// The path is the folder at SaveLoad.languagePaths[currentLanguage], followed by the
			// platform's directory separator and then the file name. A missing file is not an
			// error; it leads to the English branch below.
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				// Badly formed XML makes LoadXml throw an XmlException, which ends this parser and
				// every one after it in the calling sequence.
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				Debug.Log("doesnt exist");
				// Resources.Load takes a path without an extension, so the last four characters
				// are cut. "DroidText.xml" has 13 characters and becomes "DroidText", which loads
				// Resources/English/DroidText. If no such asset exists, Resources.Load returns
				// null and reading .text throws.
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		}
		 
		// The English copy is loaded on every call, whichever branch ran above, because each list
		// below may need it as a fallback.
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		// On the default path, the language document is replaced by the English one. Both sources
		// are then identical, so every fallback below finds the same content.
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
			// A new list is assigned rather than the old one being cleared, so a component that
			// kept the previous list keeps the previous language's lines.
			droidHurtText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/droidHurt"))
			{
				droidHurtText.Add(node.InnerText);
				
			}
		// This is a whole-list fallback. With three translated droidHurt lines and five English
		// ones, the list holds the three; only when there are zero translated lines does it take
		// all five English lines.
		if (droidHurtText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/droidHurt"))
			{
				droidHurtText.Add(node.InnerText);
				
			}
		}
			droidRestText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/droidRest"))
			{
				droidRestText.Add(node.InnerText);
				
			}
		if (droidRestText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/droidRest"))
			{
				droidRestText.Add(node.InnerText);
				
			}
		}
			droidResumeText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/droidResume"))
			{
				droidResumeText.Add(node.InnerText);
				
			}
		if (droidResumeText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/droidResume"))
			{
				droidResumeText.Add(node.InnerText);
				
			}
		}
			// Spawn lines follow the same rule. An element that is present but has empty text
			// still counts as an entry: it adds an empty string and blocks the English fallback.
			watuSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/watuSpawn"))
			{
				watuSpawnText.Add(node.InnerText);
				
			}
		if (watuSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/watuSpawn"))
			{
				watuSpawnText.Add(node.InnerText);
				
			}
		}
			odeeSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/odeeSpawn"))
			{
				odeeSpawnText.Add(node.InnerText);
				
			}
		if (odeeSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/odeeSpawn"))
			{
				odeeSpawnText.Add(node.InnerText);
				
			}
		}
			// Each hammieSpawn line from the language document is also written to the Unity log as
			// it is added.
			hammieSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/hammieSpawn"))
			{
				hammieSpawnText.Add(node.InnerText);
				Debug.Log(node.InnerText);
			}
		if (hammieSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/hammieSpawn"))
			{
				hammieSpawnText.Add(node.InnerText);
				
			}
		}
			Debug.Log(" yay Hammie " + hammieSpawnText + " " + xmlDoc.SelectNodes("text/hammieSpawn").Count);
			itceSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/itceSpawn"))
			{
				itceSpawnText.Add(node.InnerText);
				
			}
		if (itceSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/itceSpawn"))
			{
				itceSpawnText.Add(node.InnerText);
				
			}
		}
			docSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/docSpawn"))
			{
				docSpawnText.Add(node.InnerText);
				
			}
		if (docSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/docSpawn"))
			{
				docSpawnText.Add(node.InnerText);
				
			}
		}
			madichinSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/madichinSpawn"))
			{
				madichinSpawnText.Add(node.InnerText);
				
			}
		if (madichinSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/madichinSpawn"))
			{
				madichinSpawnText.Add(node.InnerText);
				
			}
		}
			mogeySpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/mogeySpawn"))
			{
				mogeySpawnText.Add(node.InnerText);
				
			}
		if (mogeySpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/mogeySpawn"))
			{
				mogeySpawnText.Add(node.InnerText);
				
			}
		}
			pinkrtonSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/pinkrtonSpawn"))
			{
				pinkrtonSpawnText.Add(node.InnerText);
				
			}
		if (pinkrtonSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/pinkrtonSpawn"))
			{
				pinkrtonSpawnText.Add(node.InnerText);
				
			}
		}
			drillbuttSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/drillbuttSpawn"))
			{
				drillbuttSpawnText.Add(node.InnerText);
				
			}
		if (drillbuttSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/drillbuttSpawn"))
			{
				drillbuttSpawnText.Add(node.InnerText);
				
			}
		}
			rdslkSpawnText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/rdslkSpawn"))
			{
				rdslkSpawnText.Add(node.InnerText);
				
			}
		if (rdslkSpawnText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/rdslkSpawn"))
			{
				rdslkSpawnText.Add(node.InnerText);
				
			}
		}
}

	/// <summary>
	/// Reads BuildingText.xml with the two-document scheme of ParseDroidXML, and rebuilds the ten
	/// placed lists, each from the language file or wholly from English.
	/// </summary>
	void ParseBuildingXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
			// Rebuilt on every call like the droid lists. A misspelt element name in a translation
			// yields no entries, and so the list gets the English set.
			powerPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/powerPlaced"))
			{
				powerPlacedText.Add(node.InnerText);
				
			}
		if (powerPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/powerPlaced"))
			{
				powerPlacedText.Add(node.InnerText);
				
			}
		}
			gofuPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/gofuPlaced"))
			{
				gofuPlacedText.Add(node.InnerText);
				
			}
		if (gofuPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/gofuPlaced"))
			{
				gofuPlacedText.Add(node.InnerText);
				
			}
		}
			poundPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/poundPlaced"))
			{
				poundPlacedText.Add(node.InnerText);
				
			}
		if (poundPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/poundPlaced"))
			{
				poundPlacedText.Add(node.InnerText);
				
			}
		}
			superheroPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/superheroPlaced"))
			{
				superheroPlacedText.Add(node.InnerText);
				
			}
		if (superheroPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/superheroPlaced"))
			{
				superheroPlacedText.Add(node.InnerText);
				
			}
		}
			scrapPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/scrapPlaced"))
			{
				scrapPlacedText.Add(node.InnerText);
				
			}
		if (scrapPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/scrapPlaced"))
			{
				scrapPlacedText.Add(node.InnerText);
				
			}
		}
			magnetPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/magnetPlaced"))
			{
				magnetPlacedText.Add(node.InnerText);
				
			}
		if (magnetPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/magnetPlaced"))
			{
				magnetPlacedText.Add(node.InnerText);
				
			}
		}
			messPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/messPlaced"))
			{
				messPlacedText.Add(node.InnerText);
				
			}
		if (messPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/messPlaced"))
			{
				messPlacedText.Add(node.InnerText);
				
			}
		}
			hivePlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/hivePlaced"))
			{
				hivePlacedText.Add(node.InnerText);
				
			}
		if (hivePlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/hivePlaced"))
			{
				hivePlacedText.Add(node.InnerText);
				
			}
		}
			rustPlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/rustPlaced"))
			{
				rustPlacedText.Add(node.InnerText);
				
			}
		if (rustPlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/rustPlaced"))
			{
				rustPlacedText.Add(node.InnerText);
				
			}
		}
			scrotePlacedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/scrotePlaced"))
			{
				scrotePlacedText.Add(node.InnerText);
				
			}
		if (scrotePlacedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/scrotePlaced"))
			{
				scrotePlacedText.Add(node.InnerText);
				
			}
		}
}


	/// <summary>
	/// Reads HostText.xml with the same two-document scheme. It rebuilds the message lists, builds
	/// hostChallengeText on top of hostIntroText, then reads seven single strings. The intro list
	/// must be built before the challenge array, because slot 0 reuses it.
	/// </summary>
	void ParseHostXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
			hostStartText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/startMessage"))
			{
				hostStartText.Add(node.InnerText);
				
			}
		if (hostStartText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/startMessage"))
			{
				hostStartText.Add(node.InnerText);
				
			}
		}
			hostWinText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/winMessage"))
			{
				hostWinText.Add(node.InnerText);
				
			}
		if (hostWinText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/winMessage"))
			{
				hostWinText.Add(node.InnerText);
				
			}
		}
			hostLoseText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/loseMessage"))
			{
				hostLoseText.Add(node.InnerText);
				
			}
		if (hostLoseText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/loseMessage"))
			{
				hostLoseText.Add(node.InnerText);
				
			}
		}
			hostDeadText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/deadMessage"))
			{
				hostDeadText.Add(node.InnerText);
				
			}
		if (hostDeadText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/deadMessage"))
			{
				hostDeadText.Add(node.InnerText);
				
			}
		}
			hostUpsetText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/upsetMessage"))
			{
				hostUpsetText.Add(node.InnerText);
				
			}
		if (hostUpsetText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/upsetMessage"))
			{
				hostUpsetText.Add(node.InnerText);
				
			}
		}
			hostIntroText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/introMessage"))
			{
				hostIntroText.Add(node.InnerText);
				
			}
		if (hostIntroText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/introMessage"))
			{
				hostIntroText.Add(node.InnerText);
				
			}
		}

		// 51 slots: index 0, plus one for each challenge from 1 to 50.
		hostChallengeText = new List<string>[51];
		// Slot 0 aliases hostIntroText itself. A reparse replaces hostIntroText with a new list
		// and rebuilds this array in the same call, which keeps the two in step.
		hostChallengeText[0] = hostIntroText;
		// Challenge numbers 1 to 50 are all tried, with no early stop; numbers above 50 in either
		// file are ignored.
		for (int i=1; i<=50; i++){
			hostChallengeText[i] = new List<string>();
			// Fallback works per challenge. If the language file has challenge3 but not
			// challenge4, slot 3 gets only translated lines and slot 4 gets all the English lines.
			// A non-null SelectSingleNode means at least one element of that name exists.
			if(xmlDoc.SelectSingleNode("text/challenge"+i) != null){
				foreach ( XmlElement node7 in xmlDoc.SelectNodes("text/challenge"+i))
					{
					hostChallengeText[i].Add(node7.InnerText);
				}
			}
			else{
				// If English also lacks this challenge number, the slot stays an empty list.
				foreach ( XmlElement node7 in xmlDoc1.SelectNodes("text/challenge"+i))
				{
					hostChallengeText[i].Add(node7.InnerText);
				}
			}
		}
	
			// Uses the same whole-list fallback as the message lists.
			hostLastLevelUnlocked = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/lastLevelUnlocked"))
			{
				hostLastLevelUnlocked.Add(node.InnerText);
				
			}
		if (hostLastLevelUnlocked.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/lastLevelUnlocked"))
			{
				hostLastLevelUnlocked.Add(node.InnerText);
				
			}
		}
			// Single strings use the first matching element, and each falls back to English on its
			// own. If neither file has the element, node1 is null and reading InnerText throws a
			// NullReferenceException, which leaves the remaining host strings unassigned.
			XmlNode node1 = xmlDoc.SelectSingleNode("text/doYouWantToBuy");
			if (node1 == null){
				node1 = xmlDoc1.SelectSingleNode("text/doYouWantToBuy");
			}
			hostDoYouWantToBuy = node1.InnerText;
			// node1 is reused for each following string, and every lookup replaces it before it is
			// read.
			node1 = xmlDoc.SelectSingleNode("text/cantBuy");
			if (node1 == null){
				node1 = xmlDoc1.SelectSingleNode("text/cantBuy");
			}
			hostCantBuy = node1.InnerText;
			node1 = xmlDoc.SelectSingleNode("text/noMoney");
			if (node1 == null){
				node1 = xmlDoc1.SelectSingleNode("text/noMoney");
			}
			hostNoMoney = node1.InnerText;
			node1 = xmlDoc.SelectSingleNode("text/purchased");
			if (node1 == null){
				node1 = xmlDoc1.SelectSingleNode("text/purchased");
			}
			hostPurchased = node1.InnerText;
			node1 = xmlDoc.SelectSingleNode("text/cancelPurchase");
			if (node1 == null){
				node1 = xmlDoc1.SelectSingleNode("text/cancelPurchase");
			}
			hostCancelPurchased = node1.InnerText;
			node1 = xmlDoc.SelectSingleNode("text/maxInventory");
			if (node1 == null){
				node1 = xmlDoc1.SelectSingleNode("text/maxInventory");
			}
			hostMaxInventory = node1.InnerText;
			node1 = xmlDoc.SelectSingleNode("text/energyDroid");
			if (node1 == null){
				node1 = xmlDoc1.SelectSingleNode("text/energyDroid");
			}
			hostEnergyDroid = node1.InnerText;
}


/// <summary>
/// Reads PlayerText.xml with the two-document scheme, and rebuilds the two player lists with the
/// whole-list English fallback.
/// </summary>
void ParsePlayerXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
			playerHurtText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/playerHurt"))
			{
				playerHurtText.Add(node.InnerText);
				
			}
		if (playerHurtText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/playerHurt"))
			{
				playerHurtText.Add(node.InnerText);
				
			}
		}
			playerPoisonedText = new List<string>();
			foreach ( XmlElement node in xmlDoc.SelectNodes("text/playerPoisoned"))
			{
				playerPoisonedText.Add(node.InnerText);
				
			}
		if (playerPoisonedText.Count==0){
			foreach ( XmlElement node in xmlDoc1.SelectNodes("text/playerPoisoned"))
			{
				playerPoisonedText.Add(node.InnerText);
				
			}
		}
}

	/// <summary>
	/// Reads UIText.xml with the two-document scheme. Fixed-length lists are filled position by
	/// position and can mix translated and English entries. Every single string takes the first
	/// matching element from the language file, or else from English. A string missing from both
	/// files throws and stops the parse at that point.
	/// </summary>
	void ParseUIXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
			uiText = new List<string>();
			// This is a positional fill. With 20 uiText elements in the translation, indices 0 to
			// 19 are translated and 20 to 28 come from English, 29 strings in all.
			for (int i=0; i<29; i++)
		    {
				// An XmlNodeList indexer returns null for an index past the end, and that null
				// triggers the English lookup. The node list is selected again on every pass of
				// the loop.
				XmlNode node1 =  xmlDoc.SelectNodes("text/uiText")[i];
				if ( node1 == null){
					// If English also has too few uiText elements to reach index i, node1 stays
					// null and the next line throws.
					node1 = xmlDoc1.SelectNodes("text/uiText")[i];
				}
		        uiText.Add(node1.InnerText);
		    }

			uiBackStoryText = new List<string>();
			// Fills 27 positions of uiBackStoryText in the same way.
			for (int i=0; i<27; i++)
		    {
				XmlNode node1 =  xmlDoc.SelectNodes("text/uiBackStoryText")[i];
				if ( node1 == null){
					node1 = xmlDoc1.SelectNodes("text/uiBackStoryText")[i];
				}
		        uiBackStoryText.Add(node1.InnerText);
		    }
			// From here on, single strings go through node, which is reused for each element.
			XmlNode node =  xmlDoc.SelectSingleNode("text/save");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/save");
			}
			saveText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/load");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/load");
			}
			loadText = node.InnerText;
	
			node =  xmlDoc.SelectSingleNode("text/launchpad");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/launchpad");
			}
			launchpadText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/smallSign");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/smallSign");
			}
			smallSignText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/mediumSign");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mediumSign");
			}
			mediumSignText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/largeSign");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/largeSign");
			}
			largeSignText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/wall");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/wall");
			}
			wallText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/createBuilding");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/createBuilding");
			}
			createBuildingText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/droidsOut");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/droidsOut");
			}
			droidsOutText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/upload");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/upload");
			}
			uploadText = node.InnerText;
			
			difficultyText = new List<string>();
			// Fills 12 positions of sliderText, so a translation must list its slider strings in
			// the English order.
			for (int i=0; i<12; i++)
		    {
				XmlNode node1 =  xmlDoc.SelectNodes("text/sliderText")[i];
				if ( node1 == null){
					node1 = xmlDoc1.SelectNodes("text/sliderText")[i];
				}
		        difficultyText.Add(node1.InnerText);
		    }
			
			// Each keyboard string is read just before its controller partner. Any order would
			// work, since the lookups are independent.
			node =  xmlDoc.SelectSingleNode("text/keyboardLeftRight");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardLeftRight");
			}
			keyboardLeftRight = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerLeftRight");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerLeftRight");
			}
			controllerLeftRight = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardCameraSpin");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardCameraSpin");
			}
			keyboardCameraSpin = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerCameraSpin");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerCameraSpin");
			}
			controllerCameraSpin = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardToggleZoom");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardToggleZoom");
			}
			keyboardToggleZoom = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerToggleZoom");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerToggleZoom");
			}
			controllerToggleZoom = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardEnterLaunchpad");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardEnterLaunchpad");
			}
			keyboardEnterLaunchpad = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerEnterLaunchpad");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerEnterLaunchpad");
			}
			controllerEnterLaunchpad = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardSpawn");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardSpawn");
			}
			keyboardSpawn = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerSpawn");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerSpawn");
			}
			controllerSpawn = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardSpawnQueue");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardSpawnQueue");
			}
			keyboardSpawnQueue = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerSpawnQueue");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerSpawnQueue");
			}
			controllerSpawnQueue = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardStratQueue");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardStratQueue");
			}
			keyboardStratQueue = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerStratQueue");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerStratQueue");
			}
			controllerStratQueue = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardHook");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardHook");
			}
			keyboardHook = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerHook");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerHook");
			}
			controllerHook = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardSpinner");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardSpinner");
			}
			keyboardSpinner = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerSpinner");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerSpinner");
			}
			controllerSpinner = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardSpinnerCoins");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardSpinnerCoins");
			}
			keyboardSpinnerCoins = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerSpinnerCoins");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerSpinnerCoins");
			}
			controllerSpinnerCoins = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardSelectBuilding");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardSelectBuilding");
			}
			keyboardSelectBuilding = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerSelectBuilding");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerSelectBuilding");
			}
			controllerSelectBuilding = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardPlaceBuilding");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardPlaceBuilding");
			}
			keyboardPlaceBuilding = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerPlaceBuilding");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerPlaceBuilding");
			}
			controllerPlaceBuilding = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardStratCam");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardStratCam");
			}
			keyboardStratCam = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerStratCam");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerStratCam");
			}
			controllerStratCam = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardInStratCam");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardInStratCam");
			}
			keyboardInStratCam = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerInStratCam");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerInStratCam");
			}
			controllerInStratCam = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardExitStratCam");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardExitStratCam");
			}
			keyboardExitStratCam = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerExitStratCam");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerExitStratCam");
			}
			controllerExitStratCam = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardHelp");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardHelp");
			}
			keyboardHelp = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerHelp");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerHelp");
			}
			controllerHelp = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controllerActivated");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerActivated");
			}
			controllerActivated = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/keyboardActivated");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardActivated");
			}
			keyboardActivated = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/keyboardClearDroid");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/keyboardClearDroid");
			}
			keyboardClearDroid = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controllerClearDroid");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controllerClearDroid");
			}
			controllerClearDroid = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/droidEnergy");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/droidEnergy");
			}
			// This chained assignment gives both fields the same droidEnergy string; the keyboard
			// and controller variants are not distinguished.
			controllerDroid = keyboardDroid = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/useOdee");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/useOdee");
			}
			// useOdee likewise feeds both Odee fields.
			controllerOdee = keyboardOdee = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/useItce");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/useItce");
			}
			// useItce feeds both ITCE fields, and usePinkrton, next, feeds both Pinkrton fields.
			controllerITCE = keyboardITCE = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/usePinkrton");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/usePinkrton");
			}
			controllerPinkrton = keyboardPinkrton = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/returnToStudio");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/returnToStudio");
			}
			returnToStudio = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/retryThisChallenge");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/retryThisChallenge");
			}
			retryThisChallenge = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/buildingOverText");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/buildingOverText");
			}
			buildingOverText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/droidOverText");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/droidOverText");
			}
			droidOverText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/legendStratCamKeyboard");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/legendStratCamKeyboard");
			}
			legendStratCamKeyboard = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/legendStratCamController");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/legendStratCamController");
			}
			legendStratCamController = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/legendRemoveDroids");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/legendRemoveDroids");
			}
			
			legendRemoveDroids = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/legendRemoveBuildings");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/legendRemoveBuildings");
			}
			
			legendRemoveBuildings = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/legendThumbstick");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/legendThumbstick");
			}
			
			legendThumbstick = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/legendDpad");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/legendDpad");
			}
			
			legendDpad = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/challengeMaker");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/challengeMaker");
			}
			
			challengeMaker = node.InnerText;
			
			// The element is stopSpinner while the field is spelled stopSpinerText; renaming
			// either side breaks the link between them.
			node =  xmlDoc.SelectSingleNode("text/stopSpinner");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/stopSpinner");
			}
			
			stopSpinerText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/reconfiguration");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/reconfiguration");
			}
			
			reconfiguration = node.InnerText;

			

			node =  xmlDoc.SelectSingleNode("text/purchase");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/purchase");
			}
			
			purchaseText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/notEnoughMoney");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/notEnoughMoney");
			}
			
			notEnoughMoneyText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/maximumInventory");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/maximumInventory");
			}
			
			maximumInventoryText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/buy");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/buy");
			}
			
			buyText = node.InnerText;
			// This cancelPurchase is UIText.xml's element; the host file has its own
			// cancelPurchase element for hostCancelPurchased.
			node =  xmlDoc.SelectSingleNode("text/cancelPurchase");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/cancelPurchase");
			}
			
			cancelPurchaseText = node.InnerText;
			// okText comes from an element called okButton.
			node =  xmlDoc.SelectSingleNode("text/okButton");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/okButton");
			}
			
			okText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/strategyActivated");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/strategyActivated");
			}
			
			strategyActivated = node.InnerText;
			
			// The onAir and offAir elements feed onAirText and offAirText.
			node =  xmlDoc.SelectSingleNode("text/onAir");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/onAir");
			}
			
			onAirText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/offAir");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/offAir");
			}
			
			offAirText = node.InnerText;
			
			// useSlider and showSigns each have a separate Controller variant in the file, read
			// into their own fields.
			node =  xmlDoc.SelectSingleNode("text/useSlider");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/useSlider");
			}
			
			useSliderText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/useSliderController");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/useSliderController");
			}
			
			useSliderControllerText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/showSigns");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/showSigns");
			}
			
			showSignsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/showSignsController");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/showSignsController");
			}
			
			showSignsControllerText = node.InnerText;
}


	/// <summary>
	/// Reads MenuText.xml with the two-document scheme. Elements are grouped under section nodes
	/// such as leftScreen, rightScreen, centerScreen, mainMenu, confirmation, options, graphics,
	/// audio, controls, createLoad, building, prizes, rewards, texture, presets, objective,
	/// language and sprites, with a few strings directly under the root. It must run before
	/// ParseTutorialXML, because it sets leftClickText and rightClickText, which getKeyString
	/// returns for mouse buttons.
	/// </summary>
	void ParseMenuXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
			
			// Paths are nested: text/leftScreen/objectiveHeader only matches objectiveHeader
			// inside leftScreen, so an element moved to another section in a translation falls
			// back to English.
			XmlNode node =  xmlDoc.SelectSingleNode("text/leftScreen/objectiveHeader");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/objectiveHeader");
			}
			objectiveHeaderText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/levelBuilder");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/levelBuilder");
			}
			levelBuilderText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/rewardHeader");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/rewardHeader");
			}
			rewardHeaderText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/rank2buildings");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/rank2buildings");
			}
			rank2buildingsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/challengeMaster");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/challengeMaster");
			}
			challengeMasterText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/increaseInventory");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/increaseInventory");
			}
			increaseInventoryText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/infiniteInventory");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/infiniteInventory");
			}
			infiniteInventoryText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/leftScreen/normal");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/normal");
			}
			normalText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/hard");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/hard");
			}
			hardText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/ultra");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/ultra");
			}
			ultraText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/easy");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/easy");
			}
			easyText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/leftScreen/minutes");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/leftScreen/minutes");
			}
			minutesText = node.InnerText;

			// The rightScreen section holds the leaderboard, best score and scoring labels.
			node =  xmlDoc.SelectSingleNode("text/rightScreen/leaderboard");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/leaderboard");
			}
			leaderboardText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/challenge1");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/challenge1");
			}
			challenge1Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/playerBest");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/playerBest");
			}
			playerBestText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/for");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/for");
			}
			forText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/beat");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/beat");
			}
			beatText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/levelEditor");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/levelEditor");
			}
			levelEditorText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/loadingScores");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/loadingScores");
			}
			loadingScoresText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/highScore");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/highScore");
			}
			highScoreText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rightScreen/scoringBonus");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rightScreen/scoringBonus");
			}
			scoringBonusText = node.InnerText;

			// The centerScreen section holds the cycle and launch prompts for mouse and
			// controller, then the terrain and planet-size names and the two box labels.
			node =  xmlDoc.SelectSingleNode("text/centerScreen/cycleLeft");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/cycleLeft");
			}
			cycleLeft = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/cycleRight");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/cycleRight");
			}
			cycleRight = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/clickLaunch");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/clickLaunch");
			}
			clickLaunch = node.InnerText;
	
			node =  xmlDoc.SelectSingleNode("text/centerScreen/controllerCycleLeft");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/controllerCycleLeft");
			}
			controllerCycleLeft = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/controllerCycleRight");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/controllerCycleRight");
			}
			controllerCycleRight = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/controllerLaunch");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/controllerLaunch");
			}
			controllerLaunch = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/offAirSkirmish");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/offAirSkirmish");
			}
			offAirSkirmishText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/snow");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/snow");
			}
			snowText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/desert");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/desert");
			}
			desertText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/forest");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/forest");
			}
			forestText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/alien");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/alien");
			}
			alienText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/moon");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/moon");
			}
			moonText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/centerScreen/quarterPlanet");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/quarterPlanet");
			}
			quarterPlanetText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/centerScreen/halfPlanet");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/halfPlanet");
			}
			halfPlanetText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/centerScreen/fullPlanet");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/fullPlanet");
			}
			fullPlanetText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/centerScreen/selectionBox");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/selectionBox");
			}
			
			selectionBoxText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/centerScreen/supplyBox");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/centerScreen/supplyBox");
			}
			
			supplyBoxText = node.InnerText;

			node =  xmlDoc.SelectSingleNode("text/mainMenu/returnToOptions");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/returnToOptions");
			}
			returnToOptionsText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/mainMenu/menuHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/menuHead");
			}
			menuHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/mainMenu/returnToGame");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/returnToGame");
			}
			returnToGameText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/mainMenu/options");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/options");
			}
			optionsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/mainMenu/resetChallenges");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/resetChallenges");
			}
			resetChallengesText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/mainMenu/quitChallenge");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/quitChallenge");
			}
			quitChallengeText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/mainMenu/quitGame");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/quitGame");
			}
			quitGameText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/mainMenu/retryChallenge");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/retryChallenge");
			}
			retryChallengeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/mainMenu/returnToEditor");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/returnToEditor");
			}
			returnToEditorText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/mainMenu/quitEditor");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/quitEditor");
			}
			quitEditorText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/mainMenu/resetEditor");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/resetEditor");
			}
			resetEditorText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/mainMenu/achievements");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/achievements");
			}
			achievementsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/mainMenu/help");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/mainMenu/help");
			}
			helpText = node.InnerText;
			// The confirmation section holds paired warning and confirm texts, the yes/no labels,
			// and the upload and terms strings.
			node =  xmlDoc.SelectSingleNode("text/confirmation/quitChallengeWarning");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/quitChallengeWarning");
			}
			quitChallengeWarningText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/quitChallengeConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/quitChallengeConfirm");
			}
			quitChallengeConfirmText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/confirmation/quitEditorWarning");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/quitEditorWarning");
			}
			quitEditorWarningText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/confirmation/quitEditorConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/quitEditorConfirm");
			}
			quitEditorConfirmText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/retryChallengeWarning");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/retryChallengeWarning");
			}
			retryChallengeWarningText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/retryChallengeConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/retryChallengeConfirm");
			}
			retryChallengeConfirmText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/confirmation/resetEditorConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/resetEditorConfirm");
			}
			resetEditorConfirmText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/resetEditorWarning");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/resetEditorWarning");
			}
			resetEditorWarningText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/resetChallengesWarning");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/resetChallengesWarning");
			}
			resetChallengesWarningText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/resetChallengesConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/resetChallengesConfirm");
			}
			resetChallengesConfirmText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/quitGameConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/quitGameConfirm");
			}
			quitGameConfirmText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/confirmYes");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/confirmYes");
			}
			confirmYesText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/confirmation/confirmNo");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/confirmNo");
			}
			confirmNoText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/tosAgreement");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/tosAgreement");
			}
			tosAgreementText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/uploadLevel");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/uploadLevel");
			}
			uploadLevelText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/uploadLanguage");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/uploadLanguage");
			}
			uploadLanguageText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/confirmation/uploadSprite");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/uploadSprite");
			}
			uploadSpriteText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/confirmation/viewTos");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmation/viewTos");
			}
			viewTosText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/options/optionsHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/options/optionsHead");
			}
			optionsHeadText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/options/graphics");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/options/graphics");
			}
			graphicsText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/options/audio");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/options/audio");
			}
			audioText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/options/controls");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/options/controls");
			}
			
			controlsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/options/returnToMenu");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/options/returnToMenu");
			}
			
			returnToMenuText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/options/language");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/options/language");
			}
			
			languageText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/options/sprites");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/options/sprites");
			}
			
			spritesText = node.InnerText;
			// The graphics section includes the on/off labels and the seconds label used with the
			// change confirmation.
			node =  xmlDoc.SelectSingleNode("text/graphics/graphicsHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/graphicsHead");
			}
			graphicsHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/bestQuality");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/bestQuality");
			}
			bestQualityText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/normalQuality");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/normalQuality");
			}
			normalQualityText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/fullscreen");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/fullscreen");
			}
			fullscreenText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/window");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/window");
			}
			windowText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/vsync");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/vsync");
			}
			vsyncText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/bloodSpatters");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/bloodSpatters");
			}
			bloodSpattersText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/droidNoir");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/droidNoir");
			}
			droidNoirText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/on");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/on");
			}
			onText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/off");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/off");
			}
			offText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/confirmChanges");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/confirmChanges");
			}
			confirmChangesText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/graphics/clickToConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/clickToConfirm");
			}
			clickToConfirmText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/graphics/seconds");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/graphics/seconds");
			}
			secondsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/audio/audioHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/audio/audioHead");
			}
			
			audioHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/audio/musicVolume");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/audio/musicVolume");
			}
			musicVolumeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/audio/sfxVolume");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/audio/sfxVolume");
			}
			sfxVolumeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/audio/voiceVolume");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/audio/voiceVolume");
			}
			voiceVolumeText = node.InnerText;
			// The controls section is the largest. It also supplies leftClickText and
			// rightClickText, which tutorial conversion uses.
			node =  xmlDoc.SelectSingleNode("text/controls/controlHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/controlHead");
			}
			controlHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/keyboard");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/keyboard");
			}
			keyboardText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/controller");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/controller");
			}
			controllerText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/defaultControls");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/defaultControls");
			}
			defaultControlsText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controls/runLeft");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/runLeft");
			}
			runLeftText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/runRight");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/runRight");
			}
			runRightText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/launchHook");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/launchHook");
			}
			launchHookText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droidControl");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droidControl");
			}
			droidControlText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/selectItem");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/selectItem");
			}
			selectItemText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controls/strategyCam");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/strategyCam");
			}
			
			strategyCamText = node.InnerText;
			// The enterRocket element fills zoomInText.
			node =  xmlDoc.SelectSingleNode("text/controls/enterRocket");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/enterRocket");
			}
			
			zoomInText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/returnBuilding");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/returnBuilding");
			}
			
			returnBuildingText = node.InnerText;
			// The zoom element fills zoomOutText.
			node =  xmlDoc.SelectSingleNode("text/controls/zoom");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/zoom");
			}
			
			zoomOutText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/spinner");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/spinner");
			}
			
			spinnerText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/spinCamera");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/spinCamera");
			}
			
			spinCameraText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droid1");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droid1");
			}
			
			droid1Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droid2");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droid2");
			}
			
			droid2Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droid3");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droid3");
			}
			
			droid3Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droid4");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droid4");
			}
			
			droid4Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droid5");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droid5");
			}
			
			droid5Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/confirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/confirm");
			}
			
			confirmText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/cancel");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/cancel");
			}
			
			cancelText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/keyConfirm");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/keyConfirm");
			}
			keyConfirmText = node.InnerText;
			// leftClickText and rightClickText must be set before ParseTutorialXML runs, since
			// getKeyString returns them for Mouse0 and Mouse1.
			node =  xmlDoc.SelectSingleNode("text/controls/leftClick");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/leftClick");
			}
			leftClickText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/rightClick");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/rightClick");
			}
			rightClickText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/helpScreen");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/helpScreen");
			}
			helpScreenText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droidNotice");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droidNotice");
			}
			droidNoticeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droidNoticeController");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droidNoticeController");
			}
			droidNoticeControllerText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/dPadNotice");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/dPadNotice");
			}
			dPadNoticeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/run");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/run");
			}
			runText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/aimHook");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/aimHook");
			}
			aimHookText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/openMenu");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/openMenu");
			}
			openMenuText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/start");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/start");
			}
			startText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controls/leftStick");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/leftStick");
			}
			
			leftStickText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/rightStick");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/rightStick");
			}
			
			rightStickText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/basicControls");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/basicControls");
			}
			basicControlsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/spawnControls");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/spawnControls");
			}
			spawnControlsText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/droidQuickKeys");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/droidQuickKeys");
			}
			droidQuickKeysText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/doubleLeftClick");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/doubleLeftClick");
			}
			doubleLeftClickText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/onBuildingIcon");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/onBuildingIcon");
			}
			onBuildingIconText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controls/clickAheadOfDroids");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/clickAheadOfDroids");
			}
			clickAheadOfDroidsText = node.InnerText;
			
			droidListText = new List<string>();
			// Fills 10 positions of controls/droidList, with per-index English fallback.
			for (int i=0; i<10; i++)
		    {
				XmlNode node1 =  xmlDoc.SelectNodes("text/controls/droidList")[i];
				if ( node1 == null){
					node1 = xmlDoc1.SelectNodes("text/controls/droidList")[i];
				}
		        droidListText.Add(node1.InnerText);
		    }
			
			node =  xmlDoc.SelectSingleNode("text/controls/packAwayBuilding");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/packAwayBuilding");
			}
			packAwayBuildingText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/controls/clearDroidQueue");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/clearDroidQueue");
			}
			clearDroidQueueText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/controls/reDirectDroids");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/controls/reDirectDroids");
			}
			reDirectDroidsText = node.InnerText;
			// confirmExit sits directly under the root, not under controls.
			node =  xmlDoc.SelectSingleNode("text/confirmExit");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/confirmExit");
			}
			confirmExitText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/createLoad/createLoadHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/createLoad/createLoadHead");
			}
			
			createLoadHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/createLoad/notice");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/createLoad/notice");
			}
			noticeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/createLoad/createLabel");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/createLoad/createLabel");
			}
			
			
			createLabelText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/createLoad/loadLabel");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/createLoad/loadLabel");
			}
			loadLabelText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/createLoad/createPlace");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/createLoad/createPlace");
			}
			createPlaceText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/buildingHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/buildingHead");
			}
			buildingHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/launchpadHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/launchpadHead");
			}
			launchpadHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/apply");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/apply");
			}
			applyText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/delay");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/delay");
			}
			delayText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/queueDelay");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/queueDelay");
			}
			queueDelayText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/random");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/random");
			}
			randomText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/minimum");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/minimum");
			}
			minimumText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/minimumGap");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/minimumGap");
			}
			minimumGapText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/maximum");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/maximum");
			}
			maximumText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/gap");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/gap");
			}
			gapText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/decrease");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/decrease");
			}
			decreaseText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/loopQueue");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/loopQueue");
			}
			loopQueueText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/rocketAtStart");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/rocketAtStart");
			}
			rocketAtStartText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/isActive");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/isActive");
			}
			isActiveText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/building/isAi");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/isAi");
			}
			isAiText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/building/isInvincible");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/isInvincible");
			}
			isInvincibleText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/building/isGiant");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/isGiant");
			}
			isGiantText = node.InnerText;
			// building/time fills timeText.
			node =  xmlDoc.SelectSingleNode("text/building/time");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/building/time");
			}
			timeText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/prizes/prizeHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/prizes/prizeHead");
			}
			prizeHeadText = node.InnerText;
			
			prizeListText = new List<string>();
			// Fills 25 positions of prizes/prizeList, so translated prizes must follow the English
			// order.
			for (int i=0; i<25; i++)
		    {
				XmlNode node1 =  xmlDoc.SelectNodes("text/prizes/prizeList")[i];
				if ( node1 == null){
					node1 = xmlDoc1.SelectNodes("text/prizes/prizeList")[i];
				}
		        prizeListText.Add(node1.InnerText);
		    }
			 
			
			node =  xmlDoc.SelectSingleNode("text/rewards/rewardHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rewards/rewardHead");
			}
			rewardHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rewards/reward1");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rewards/reward1");
			}
			reward1Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rewards/reward2");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rewards/reward2");
			}
			reward2Text = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/rewards/reward3");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/rewards/reward3");
			}
			reward3Text = node.InnerText;
			
			// In the texture section, distant, distance and density are three separate elements,
			// and each falls back to English on its own.
			node =  xmlDoc.SelectSingleNode("text/texture/textureHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/textureHead");
			}
			textureHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/texture/ground");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/ground");
			}
			groundText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/texture/underground");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/underground");
			}
			undergroundText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/texture/sky");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/sky");
			}
			skyText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/texture/trees");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/trees");
			}
			treesText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/texture/distance");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/distance");
			}
			distanceText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/texture/density");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/density");
			}
			densityText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/texture/distant");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/texture/distant");
			}
			distantText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/presets/presetsHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/presets/presetsHead");
			}
			presetsHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/presets/usePresets");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/presets/usePresets");
			}
			usePresetsText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/objective/objectiveHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/objectiveHead");
			}
			objectiveHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/objective/collect");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/collect");
			}
			collectText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/objective/survive");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/survive");
			}
			surviveText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/objective/destroy");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/destroy");
			}
			destroyText = node.InnerText;
			// objective/time fills timeLimitText, separately from building/time.
			node =  xmlDoc.SelectSingleNode("text/objective/time");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/time");
			}
			timeLimitText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/objective/score");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/score");
			}
			scoreText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/objective/namePlace");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/namePlace");
			}
			namePlaceText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/objective/scorePlace");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/scorePlace");
			}
			scorePlaceText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/objective/timePlace");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/objective/timePlace");
			}
			timePlaceText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/enterTitle");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/enterTitle");
			}
			enterTitleText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/enterObjective");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/enterObjective");
			}
			enterObjectiveText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/enterSecondary");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/enterSecondary");
			}
			enterSecondaryText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/copyright");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/copyright");
			}
			copyrightText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/pressToStart");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/pressToStart");
			}
			pressToStartText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/uploadProgress");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/uploadProgress");
			}
			uploadProgressText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/uploadSuccess");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/uploadSuccess");
			}
			
			uploadSuccessText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/uploadFailed");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/uploadFailed");
			}
			uploadFailedText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/language/languageHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/language/languageHead");
			}
			languageHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/language/notice1");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/language/notice1");
			}
			notice1Text = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/language/notice2");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/language/notice2");
			}
			notice2Text = node.InnerText;
			// The sprites section header element is spritesHead, while the field is
			// spriteHeadText.
			node =  xmlDoc.SelectSingleNode("text/sprites/spritesHead");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/sprites/spritesHead");
			}
			spriteHeadText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/sprites/notice");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/sprites/notice");
			}
			spriteNoticeText = node.InnerText;
			
}


	/// <summary>
	/// Reads LevelText.xml with the two-document scheme and builds exactly 50 levelText entries,
	/// one per standard level. Title, objective and objective2 each fall back to English on their
	/// own, so a translation may supply only titles. A field missing from both files throws and
	/// leaves levelInfoText partly built. For each level it also loads the matching standard level
	/// asset through Load.
	/// </summary>
	void ParseLevelXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
		// Assigned before the loop, so if the loop throws, the static field holds a partial list.
		levelInfoText = new List<levelText>();
		// Level numbers are fixed at 1 to 50, however many levelN elements the files contain.
		for (int i=1; i<=50; i++){
			levelText thisLevel = new levelText();
			// For i = 7 the path is text/level7/title. Numbers are not zero-padded here, unlike
			// the asset name below.
			XmlNode node =  xmlDoc.SelectSingleNode("text/level"+i.ToString() + "/title");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/level"+i.ToString() + "/title");
			}
			thisLevel.title = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/level"+i.ToString() + "/objective");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/level"+i.ToString() + "/objective");
			}
			thisLevel.objective = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/level"+i.ToString() + "/objective2");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/level"+i.ToString() + "/objective2");
			}
			thisLevel.objective2 = node.InnerText;
			// Starts empty; nothing in this parser adds sign lines.
			thisLevel.signText = new List<string>();
			// D2 pads to two digits, so i = 7 gives "07_Challenge_07" and i = 12 gives
			// "12_Challenge_12".
			string levelName = i.ToString("D2") + "_Challenge_" + i.ToString("D2");
			// Load throws if Resources/StandardLevels has no asset of that name, which aborts the
			// whole level list.
			LevelData level = Load(levelName);

			levelInfoText.Add (thisLevel);
		}
	}


	/// <summary>
	/// Reads LockerText.xml with the two-document scheme: three lists with whole-list fallback,
	/// then single strings that each fall back to English on their own.
	/// </summary>
	void ParseLockerXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}

		

			// challenge2 entries are taken wholly from the language file when it has any, or else
			// wholly from English; land and hurt below work the same way.
			challenge2Text = new List<string>();
			foreach ( XmlElement node7 in xmlDoc.SelectNodes("text/challenge2"))
			{
				challenge2Text.Add(node7.InnerText);
				
			}
		if (challenge2Text.Count==0){
			foreach ( XmlElement node7 in xmlDoc1.SelectNodes("text/challenge2"))
			{
				challenge2Text.Add(node7.InnerText);
				
			}
		}
			landText = new List<string>();
			foreach ( XmlElement node7 in xmlDoc.SelectNodes("text/land"))
			{
				landText.Add(node7.InnerText);
				
			}
		if (landText.Count==0){
			foreach ( XmlElement node7 in xmlDoc1.SelectNodes("text/land"))
			{
				landText.Add(node7.InnerText);
				
			}
		}
			hurtText = new List<string>();
			foreach ( XmlElement node7 in xmlDoc.SelectNodes("text/hurt"))
			{
				hurtText.Add(node7.InnerText);
				
			}
		if (hurtText.Count==0){
			foreach ( XmlElement node7 in xmlDoc1.SelectNodes("text/hurt"))
			{
				hurtText.Add(node7.InnerText);
				
			}
		}
			// Single strings from the root of LockerText.xml. A string absent from both files
			// throws when its InnerText is read.
			XmlNode node =  xmlDoc.SelectSingleNode("text/shinies");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/shinies");
			}
			shiniesText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/hook");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/hook");
			}
			hookText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/useBuzzer");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/useBuzzer");
			}
			useBuzzerText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/getCash");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getCash");
			}
			getCashText = node.InnerText;
			
			node =  xmlDoc.SelectSingleNode("text/getSack");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getSack");
			}
			getSackText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/getSacks");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getSacks");
			}
			getSacksText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/getSpeed");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getSpeed");
			}
			getSpeedText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/getGlove");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getGlove");
			}
			getGloveText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/getChip");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getChip");
			}
			getChipText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/getSyringe");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getSyringe");
			}
			
			getSyringeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/getStopwatch");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/getStopwatch");
			}
			getStopwatchText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/avoidShard");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/avoidShard");
			}
			avoidShardText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/collectPrize");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/collectPrize");
			}
			collectPrizeText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/waste");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/waste");
			}
			wasteText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/core");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/core");
			}
			coreText = node.InnerText;
			node =  xmlDoc.SelectSingleNode("text/spawn");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/spawn");
			}
			spawnText = node.InnerText;
			
	}

	/// <summary>
	/// Reads TutorialText.xml. Tutorials are numbered tutorial1, tutorial2 and so on, each with
	/// lines text1, text2 and so on, and both are taken only from xmlDoc, so their count is
	/// whatever that document holds. The first two tutorials have %name% markers replaced with the
	/// current bindings. Because getKeyString returns leftClickText and rightClickText,
	/// ParseMenuXML must have run first.
	/// </summary>
	void ParseTutorialXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
		// A new list on each call; any earlier reference keeps the old tutorials.
		tutorialInfoText = new List<tutorialText>();
		// Counting stops at the first missing number: with tutorial1, tutorial2 and tutorial4
		// present, only two tutorials are built.
		for (int i = 1; xmlDoc.SelectSingleNode("text/tutorial" + i.ToString()) != null; i++) {
			tutorialText thisTutorial = new tutorialText ();
			tutorialInfoText.Add (thisTutorial);
			// Lines also stop at the first gap, so text1, text2 and text4 give two lines.
			for (int j = 1; xmlDoc.SelectSingleNode("text/tutorial" + i.ToString() + "/text" + j.ToString()) != null; j++) {
				// The node is selected a second time here; the loop condition has already
				// confirmed that it exists.
				XmlNode node = xmlDoc.SelectSingleNode ("text/tutorial" + i.ToString () + "/text" + j.ToString ());		
				// Only tutorials 1 and 2 get marker conversion; from tutorial3 on, a % sign stays
				// in the text as written.
				if (i <= 2) {
					thisTutorial.text.Add (convertControls (node.InnerText));
				} else {
					thisTutorial.text.Add (node.InnerText);
				}
			}
		}
	}

	/// <summary>
	/// Splits on %, treats every odd-numbered piece as a binding name and replaces it with
	/// controlKey's text, keeping the even-numbered pieces as written. Text with no % comes back
	/// unchanged, and so does an empty string.
	/// </summary>
	string convertControls(string text){
		char[] delimiter = {'%'};
		// Example: "Press %left% to run" splits into "Press ", "left" and " to run".
		string[] converter = text.Split(delimiter);
		// A single piece means there was no % sign, so the text is returned as given.
		if (converter.Length>1){
			text = string.Empty;
			// Steps by two over the marker pieces. For "Press %left% to run", i = 1 adds "Press "
			// and then controlKey("left"); the loop ends at i = 3 because there are three pieces.
			for (int i=1; i<converter.Length; i+=2){
				text += converter[i-1];
				text += controlKey(converter[i]);
			}
			// Appends the trailing literal, " to run" in the example. With an unmatched %, as in
			// "A%b", the pieces are "A" and "b": the loop adds "A" plus controlKey("b"), and this
			// line then appends "b" as well.
			text += converter[converter.Length-1];
		}
		return text;
	}

	/// <summary>
	/// Maps a marker name to what the player must press. Keyboard bindings are KeyCode values,
	/// turned into text by getKeyString; controller bindings are already strings on SaveLoad and
	/// are returned as they are. Values are read at parse time, so tutorial text shows the bindings
	/// that were current when it was last parsed.
	/// </summary>
	string controlKey (string key){
		// Matching is exact and case-sensitive: "Left" or " left" falls through to the default.
		switch (key){
		case "left":
			return getKeyString(saveload.leftKey);
		case "right":
			return getKeyString(saveload.rightKey);
		case "cameraspin": 
			 return getKeyString(saveload.cameraSpin);
		case "cameraspincontroller":
			return saveload.cameraButton;
		case "togglezoom":
			// togglezoom maps to the down key binding.
			return getKeyString(saveload.downKey);
		case "up":
			return getKeyString(saveload.upKey);
		case "hook":
			return getKeyString(saveload.launchHook);
		case "spinner":
			return getKeyString(saveload.spinnerKey);
		case "hookcontroller":
			return saveload.hookButton;
		case "spinnercontroller":
			return saveload.spinnerButton;
		case "cancelbuilding":
			return getKeyString(saveload.cancelBuilding);
		case "cancelbuildingcontroller":
			return saveload.cancelButton;
		case "stratcam":
			return getKeyString(saveload.stratCamKey);
		case "stratcamcontroller":
			return saveload.stratCamButton;
		case "help":
			// help maps to the menu key.
			return getKeyString(saveload.menuKey);
		case "confirm":
			// confirm has only a controller form, which is returned as a string.
			return saveload.confirmButton;
		default:
			// Unknown names, including the empty name produced by "%%", are replaced by the
			// literal XMLError, which then appears in the tutorial text.
			return "XMLError";
		}
	}

	/// <summary>
	/// Turns a KeyCode into display text. Mouse buttons use the localised click strings, number-row
	/// keys become single digits, and any other key uses its enum name.
	/// </summary>
	string getKeyString(KeyCode codeIn){
		switch (codeIn){
		// Mouse0 and Mouse1 return whatever ParseMenuXML last set for the click strings, or null
		// if it has never run.
		case KeyCode.Mouse0:
			return leftClickText;
		case KeyCode.Mouse1:
			return rightClickText;
		// Alpha0 to Alpha9 show as bare digits rather than enum names such as Alpha3.
		case KeyCode.Alpha0:
			return "0";
		case KeyCode.Alpha1:
			return "1";
		case KeyCode.Alpha2:
			return "2";
		case KeyCode.Alpha3:
			return "3";
		case KeyCode.Alpha4:
			return "4";
		case KeyCode.Alpha5:
			return "5";
		case KeyCode.Alpha6:
			return "6";
		case KeyCode.Alpha7:
			return "7";
		case KeyCode.Alpha8:
			return "8";
		case KeyCode.Alpha9:
			return "9";
		default:
			// Any other key prints its enum name; for example, KeyCode.Space gives "Space" and
			// KeyCode.Mouse2 gives "Mouse2".
			return codeIn.ToString();
		}
	}

	/// <summary>
	/// Reads TipText.xml with the two-document scheme. The title falls back to English on its own,
	/// and the tips fall back as a whole list.
	/// </summary>
	void ParseTipsXML(string xmlfile, bool defaultOnly = false){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		if (!defaultOnly){
			if (File.Exists(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile)){
				xmlDoc.LoadXml(File.ReadAllText(SaveLoad.languagePaths[currentLanguage] + Path.DirectorySeparatorChar.ToString() + xmlfile));
			}
			
			else{
				TextAsset xmlAsset = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
				xmlDoc.LoadXml(xmlAsset.text);
			}
		 
		}
		TextAsset xmlAsset1 = (TextAsset)Resources.Load("English/" + xmlfile.Substring(0,xmlfile.Length-4));
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.LoadXml(xmlAsset1.text);
		if (defaultOnly){
			xmlDoc = xmlDoc1;
		}
		// A title missing from both files makes the InnerText read throw.
		XmlNode node =  xmlDoc.SelectSingleNode("text/title");
			if ( node == null){
				node = xmlDoc1.SelectSingleNode("text/title");
			}
			tipsTitle = node.InnerText;
			
			// Every text/tip element, in document order. When the language file has none, all the
			// English tips are used.
			tipsText = new List<string>();
			foreach ( XmlElement node7 in xmlDoc.SelectNodes("text/tip"))
			{
				tipsText.Add(node7.InnerText);
				
			}
		if (tipsText.Count==0){
			foreach ( XmlElement node7 in xmlDoc1.SelectNodes("text/tip"))
			{
				tipsText.Add(node7.InnerText);
				
			}
		}
		
	}

	public static string getText(List<string> type){
		return string.Empty;
	}

	/// <summary>
	/// Deserialises one standard level from a binary TextAsset under Resources/StandardLevels; the
	/// asset name has no extension. A missing asset leaves file null, so file.bytes throws, and
	/// data that is not a LevelData makes the cast throw.
	/// </summary>
	private LevelData Load(string levelName = "level") {
		// Open the file containing the level data
		BinaryFormatter bf = new BinaryFormatter();
		TextAsset file = (TextAsset) Resources.Load("StandardLevels/"+ levelName);
		// Wraps the asset's bytes in a MemoryStream so that BinaryFormatter can read them.
		Stream readStream = new MemoryStream (file.bytes);
		// Deserialize the object from the file and 
		// cast it to LevelData
		return (LevelData)bf.Deserialize(readStream);
	}

	
}
