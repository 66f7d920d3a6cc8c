/*
 * Loads all of the game's on-screen text from XML into static fields that other code reads
 * directly, per language, with English as the fallback. Start gets the saved language's folder and
 * passes it to selectFolder. That either reads only the English resources through setDefault or
 * reads a language pack through loadXML, and both run the same eight parse methods, one per XML
 * file. Each parse method prefers the pack file in StreamingAssets and falls back to the English
 * copy in Resources for each entry. Every stored string is a node's inner text written twice,
 * joined by one space.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// All text fields are static, so every instance writes to and reads from the same storage, and the
/// most recent parse replaces what earlier ones stored. The only per-instance state is
/// languagePack, which decides which StreamingAssets folder the parse methods read. Each parse
/// method assigns new List objects, so a caller that kept a reference to an older list goes on
/// seeing the older text.
/// </summary>
public class GameText_double : MonoBehaviour {
	/// <summary>
	/// Droid reaction lines from DroidText.xml. Each list holds every matching element in document
	/// order, each entry doubled, and is normally read through getText, which returns one entry at
	/// random.
	/// </summary>
	public static List<string> droidHurtText;
	public static List<string> droidRestText;
	public static List<string> droidResumeText;
	/// <summary>
	/// Per-droid spawn lines from DroidText.xml, one list per element name: text/watuSpawn fills
	/// watuSpawnText, text/odeeSpawn fills odeeSpawnText, and so on. parseDroidXML fills them in a
	/// different order from their declaration here, which has no effect because each list is built
	/// on its own.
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
	/// Building placement lines from BuildingText.xml, one list per element named
	/// text/&lt;name&gt;Placed, such as text/powerPlaced for powerPlacedText. Each one falls back
	/// to the English list as a whole, not entry by entry.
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
	/// Host lines from HostText.xml, read from the elements startMessage, winMessage, loseMessage,
	/// deadMessage, upsetMessage and introMessage under the text root.
	/// </summary>
	public static List<string> hostStartText;
	public static List<string> hostWinText;
	public static List<string> hostLoseText;
	public static List<string> hostDeadText;
	public static List<string> hostUpsetText;
	public static List<string> hostIntroText;
	/// <summary>
	/// Array of 51 lists filled by parseHostXML. Slot 0 is the same List object as hostIntroText,
	/// and slots 1 to 50 hold the lines of elements challenge1 to challenge50, so a challenge
	/// number can be used as the index directly.
	/// </summary>
	public static List<string>[] hostChallengeText;
	/// <summary>
	/// Lines from text/lastLevelUnlocked in HostText.xml. Like the other host lists, it is built
	/// after the challenge array, and its English fallback is used only when the pack has none of
	/// these elements.
	/// </summary>
	public static List<string> hostLastLevelUnlocked;
	/// <summary>
	/// Player reaction lines from PlayerText.xml, read from text/playerHurt and
	/// text/playerPoisoned.
	/// </summary>
	public static List<string> playerHurtText;
	public static List<string> playerPoisonedText;
	/// <summary>
	/// After parseUIXML this holds exactly 28 entries. Entry i comes from the pack's i-th
	/// text/uiText element, or from the English file's i-th one when the pack has fewer than i+1.
	/// </summary>
	public static List<string> uiText;
	/// <summary>
	/// Single strings from saveText to droidsOutText are read from UIText.xml, one element each,
	/// with the English element used when the pack lacks it. Each holds the element's text twice
	/// with a space between.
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
	/// <summary>
	/// parseMenuXML fills strings from this point down from sections of MenuText.xml: leftScreen,
	/// rightScreen, mainMenu, confirmation, options, graphics, audio, controls, createLoad,
	/// building, prizes, rewards, texture, presets, objective, language and sprites. A few elements
	/// sit directly under the text root.
	/// </summary>
	public static string objectiveHeaderText;
	public static string selectText;
	public static string rewardHeaderText;
	public static string levelBuilderText;
	public static string rank2buildingsText;
	public static string challengeMasterText;
	public static string increaseInventoryText;
	public static string infiniteInventoryText;
	public static string leaderboardText;
	public static string challenge1Text;
	public static string playerBestText;
	public static string forText;
	public static string beatText;
	public static string levelEditorText;
	public static string loadingScoresText;
	public static string highScoreText;
	public static string scoringBonusText;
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
	public static string optionsHeadText;
	public static string graphicsText;
	public static string audioText;
	public static string controlsText;
	public static string languageText;
	public static string spritesText;
	public static string returnToMenuText;
	public static string graphicsHeadText;
	public static string fullscreenText;
	public static string windowText;
	public static string vsyncText;
	public static string bloodSpattersText;
	public static string onText;
	public static string offText;
	public static string confirmChangesText;
	public static string clickToConfirmText;
	public static string secondsText;
	public static string audioHeadText;
	public static string musicVolumeText;
	public static string sfxVolumeText;
	public static string voiceVolumeText;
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
	public static string confirmExitText;
	public static string buildingHeadText;
	public static string launchpadHeadText;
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
	/// Read from text/building/time. The separate element text/objective/time fills timeLimitText,
	/// so the same element name in two sections feeds two different fields.
	/// </summary>
	public static string timeText;
	public static string loopQueueText;
	public static string rocketAtStartText;
	public static string isAiText;
	public static string isActiveText;
	public static string isInvincibleText;
	public static string isGiantText;
	public static string numberPlaceText;
	public static string createLoadHeadText;
	public static string noticeText;
	public static string createLabelText;
	public static string loadLabelText;
	public static string createPlaceText;
	public static string prizeHeadText;
	/// <summary>
	/// After parseMenuXML this holds exactly 25 entries, built index by index from
	/// text/prizes/prizeList elements with a fallback for each index, in the same way as uiText.
	/// </summary>
	public static List<string> prizeListText;
	public static string textureHeadText;
	public static string groundText;
	public static string undergroundText;
	public static string skyText;
	public static string treesText;
	public static string distantText;
	public static string densityText;
	public static string distanceText;
	public static string rewardHeadText;
	public static string reward1Text;
	public static string reward2Text;
	public static string reward3Text;
	public static string objectiveHeadText;
	public static string collectText;
	public static string destroyText;
	public static string surviveText;
	public static string timeLimitText;
	public static string scoreText;
	public static string namePlaceText;
	public static string timePlaceText;
	public static string scorePlaceText;
	public static string presetsHeadText;
	public static string usePresetsText;
	public static string languageHeadText;
	public static string notice1Text;
	public static string notice2Text;
	/// <summary>
	/// Filled from text/sprites/spritesHead. The element name and the field name differ by one
	/// letter.
	/// </summary>
	public static string spriteHeadText;
	public static List<string> spriteListText;
	public static string spriteNoticeText;
	public static string copyrightText;
	public static string pressToStartText;
	/// <summary>
	/// Strings from shiniesText to spawnText come from single elements directly under the text root
	/// of LockerText.xml.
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
	/// Lists from LockerText.xml, read from text/challenge2, text/land and text/hurt. Each falls
	/// back to the English list only when the pack yields none of that element.
	/// </summary>
	public static List<string> challenge2Text;
	public static List<string> landText;
	public static List<string> hurtText;
	/// <summary>
	/// After parseLevelXML this holds 50 entries in level order, so levelInfoText[0] is level 1 and
	/// levelInfoText[49] is level 50.
	/// </summary>
	public static List<levelText> levelInfoText;
	/// <summary>
	/// Name of the folder under StreamingAssets/languagePacks that the parse methods read.
	/// selectFolder sets it before any parsing, and it starts as "default" until then.
	/// </summary>
	private string languagePack = "default";
	/// <summary>
	/// Static, so it is shared by every instance and outlives scene loads within the process.
	/// loadXML sets it true after a pack load; selectFolder clears it at the start of each language
	/// switch.
	/// </summary>
	private static bool xmlLoaded = false;

	/// <summary>
	/// Loads the saved language the first time any instance starts while xmlLoaded is false. Once a
	/// pack load has set the flag, later instances reuse the static text already in memory.
	/// </summary>
	void Start () {
		// Needs a GameObject named GameManager in the scene that carries a SaveLoad component. The
		// language value is cast to int and used as an index into SaveLoad.languageFolders, which
		// gives the folder name.
		SaveLoad sl = GameObject.Find("GameManager").GetComponent<SaveLoad>();
		if(!xmlLoaded) selectFolder(SaveLoad.languageFolders[(int)sl.language]);
	}
	void scanFolder () {


	}
	/// <summary>
	/// Fills every text field from the English resources only, passing true as defaultOnly so that
	/// no StreamingAssets file is opened. selectFolder calls it for the folder name "English".
	/// </summary>
	public void setDefault () {
		parseDroidXML("DroidText.xml", true);
		parseBuildingXML("BuildingText.xml", true);
		parseHostXML("HostText.xml", true);
		parsePlayerXML("PlayerText.xml", true);
		parseUIXML("UIText.xml", true);
		parseMenuXML("MenuText.xml", true);
		parseLevelXML("LevelText.xml", true);
		parseLockerXML("LockerText.xml", true);
	}
	/// <summary>
	/// Public entry point for switching language at run time. It reloads all text without checking
	/// xmlLoaded, because selectFolder clears the flag first. Calling it with no argument uses the
	/// folder name "default", which goes through the pack path under languagePacks/default.
	/// </summary>
	public void changeLanguage(string folderName = "default"){
		selectFolder(folderName);
	}
	/// <summary>
	/// Routes a language switch. Only the exact, case-sensitive name "English" uses the
	/// resource-only path; any other name is treated as a pack folder.
	/// </summary>
	void selectFolder (string folderName = "default") {
		// Must come before any parse call, because each parse method builds its StreamingAssets
		// path from languagePack when it runs.
		languagePack = folderName;
		// The English branch leaves the flag false, so after an English load the next Start on any
		// instance loads the saved language again. The pack branch sets the flag back to true
		// inside loadXML.
		xmlLoaded = false;
		if(folderName == "English") {
			setDefault();
		} else {
			loadXML();
		}
	}
	/// <summary>
	/// Parses all eight XML files with defaultOnly false, so each file is looked up in the current
	/// pack folder first. Its only caller, selectFolder, clears xmlLoaded just before the call, so
	/// the guard passes on that path.
	/// </summary>
	void loadXML () {
		if(!xmlLoaded) {
			parseDroidXML("DroidText.xml");
			parseBuildingXML("BuildingText.xml");
			parseHostXML("HostText.xml");
			parsePlayerXML("PlayerText.xml");
			parseUIXML("UIText.xml");
			parseMenuXML("MenuText.xml");
			parseLevelXML("LevelText.xml");
			parseLockerXML("LockerText.xml");
		}
		// Set whether or not the guard let the parsing run. From here on Start on any instance
		// skips loading.
		xmlLoaded = true;
	}

	/// <summary>
	/// Builds the droid lists. The steps up to the first list, which every parse method repeats,
	/// are these: load the pack file if it exists, otherwise the English resource; then load the
	/// English resource again as the fallback document.
	/// </summary>
	void parseDroidXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			// The pack path is StreamingAssets/languagePacks/<languagePack>/<xmlfile>, joined with
			// the platform separator. For languagePack "French" and DroidText.xml that gives
			// languagePacks/French/DroidText.xml under StreamingAssets.
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				// The resource name drops the last four characters of xmlfile. For example,
				// "DroidText.xml" becomes "English/DroidText" under a Resources folder. The
				// English resource must exist, because its text is read straight after the cast.
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		// The English copy is loaded whether or not the pack file was found, because it supplies
		// each entry the pack lacks.
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		// With defaultOnly, the working document becomes the English one. Each fallback query
		// below then reads the same document a second time and finds the same nodes.
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		// A new list is assigned rather than the old one cleared, so lists from an earlier
		// language stay intact for anyone still holding them.
		droidHurtText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/droidHurt")) {
			// Each entry is the element text, a space, and the text again. For example,
			// <droidHurt>Ouch</droidHurt> becomes "Ouch Ouch", and an element that exists but is
			// empty becomes a single space.
			droidHurtText.Add(element.InnerText + " " + element.InnerText);
		}
		// The fallback runs only when the pack gave zero entries. If the pack has 2 droidHurt
		// elements and English has 5, the list keeps just the pack's 2, with no merging.
		if(droidHurtText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/droidHurt")) {
			droidHurtText.Add(element.InnerText + " " + element.InnerText);
		}
		// Same steps for text/droidRest: pack entries first, and the whole English set only when
		// the pack has none.
		droidRestText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/droidRest")) {
			droidRestText.Add(element.InnerText + " " + element.InnerText);
		}
		if(droidRestText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/droidRest")) {
			droidRestText.Add(element.InnerText + " " + element.InnerText);
		}
		// Same steps for text/droidResume. If neither file has this element, the list stays empty.
		droidResumeText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/droidResume")) {
			droidResumeText.Add(element.InnerText + " " + element.InnerText);
		}
		if(droidResumeText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/droidResume")) {
			droidResumeText.Add(element.InnerText + " " + element.InnerText);
		}
		// The per-droid spawn lists start here. Each uses its own element name under the text
		// root, and each falls back independently of the others.
		watuSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/watuSpawn")) {
			watuSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(watuSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/watuSpawn")) {
			watuSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		odeeSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/odeeSpawn")) {
			odeeSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(odeeSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/odeeSpawn")) {
			odeeSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		// hammieSpawnText is filled here, before itceSpawnText and docSpawnText, which is not the
		// order the fields are declared in. The order does not matter because no list reads
		// another.
		hammieSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/hammieSpawn")) {
			hammieSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hammieSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/hammieSpawn")) {
			hammieSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		itceSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/itceSpawn")) {
			itceSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(itceSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/itceSpawn")) {
			itceSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		docSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/docSpawn")) {
			docSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(docSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/docSpawn")) {
			docSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		madichinSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/madichinSpawn")) {
			madichinSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(madichinSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/madichinSpawn")) {
			madichinSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		mogeySpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/mogeySpawn")) {
			mogeySpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(mogeySpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/mogeySpawn")) {
			mogeySpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		pinkrtonSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/pinkrtonSpawn")) {
			pinkrtonSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(pinkrtonSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/pinkrtonSpawn")) {
			pinkrtonSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		drillbuttSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/drillbuttSpawn")) {
			drillbuttSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(drillbuttSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/drillbuttSpawn")) {
			drillbuttSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		// Last of the droid lists. After this method, each droid list holds the pack's entries,
		// the English entries, or nothing.
		rdslkSpawnText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/rdslkSpawn")) {
			rdslkSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
		if(rdslkSpawnText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/rdslkSpawn")) {
			rdslkSpawnText.Add(element.InnerText + " " + element.InnerText);
		}
	}
	/// <summary>
	/// Builds the building placement lists from BuildingText.xml, using the same pack-or-English
	/// loading and whole-list fallback as parseDroidXML.
	/// </summary>
	void parseBuildingXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		// Reads text/powerPlaced. The element name is the field name without the trailing "Text",
		// and this holds for every list in this method.
		powerPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/powerPlaced")) {
			powerPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(powerPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/powerPlaced")) {
			powerPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		gofuPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/gofuPlaced")) {
			gofuPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(gofuPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/gofuPlaced")) {
			gofuPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		poundPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/poundPlaced")) {
			poundPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(poundPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/poundPlaced")) {
			poundPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		superheroPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/superheroPlaced")) {
			superheroPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(superheroPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/superheroPlaced")) {
			superheroPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		scrapPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/scrapPlaced")) {
			scrapPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(scrapPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/scrapPlaced")) {
			scrapPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		// magnetPlaced, messPlaced, hivePlaced, rustPlaced and scrotePlaced follow the same rule:
		// pack entries, or all English entries when the pack has none.
		magnetPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/magnetPlaced")) {
			magnetPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(magnetPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/magnetPlaced")) {
			magnetPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		messPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/messPlaced")) {
			messPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(messPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/messPlaced")) {
			messPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		hivePlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/hivePlaced")) {
			hivePlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hivePlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/hivePlaced")) {
			hivePlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		rustPlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/rustPlaced")) {
			rustPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(rustPlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/rustPlaced")) {
			rustPlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		scrotePlacedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/scrotePlaced")) {
			scrotePlacedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(scrotePlacedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/scrotePlaced")) {
			scrotePlacedText.Add(element.InnerText + " " + element.InnerText);
		}
	}
	/// <summary>
	/// Builds the host lists from HostText.xml, then the 51-slot challenge array, then the
	/// last-level list.
	/// </summary>
	void parseHostXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		// Reads text/startMessage. The host element names end in "Message", while the field names
		// drop that ending and add "Text", so startMessage fills hostStartText.
		hostStartText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/startMessage")) {
			hostStartText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hostStartText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/startMessage")) {
			hostStartText.Add(element.InnerText + " " + element.InnerText);
		}
		hostWinText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/winMessage")) {
			hostWinText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hostWinText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/winMessage")) {
			hostWinText.Add(element.InnerText + " " + element.InnerText);
		}
		hostLoseText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/loseMessage")) {
			hostLoseText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hostLoseText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/loseMessage")) {
			hostLoseText.Add(element.InnerText + " " + element.InnerText);
		}
		hostDeadText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/deadMessage")) {
			hostDeadText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hostDeadText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/deadMessage")) {
			hostDeadText.Add(element.InnerText + " " + element.InnerText);
		}
		hostUpsetText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/upsetMessage")) {
			hostUpsetText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hostUpsetText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/upsetMessage")) {
			hostUpsetText.Add(element.InnerText + " " + element.InnerText);
		}
		// Must be filled before the challenge array is built, because slot 0 of that array reuses
		// this exact list.
		hostIntroText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/introMessage")) {
			hostIntroText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hostIntroText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/introMessage")) {
			hostIntroText.Add(element.InnerText + " " + element.InnerText);
		}
		// Allocates 51 slots so that challenges 1 to 50 index directly by number, with slot 0 left
		// for the intro lines.
		hostChallengeText = new List<string>[51];
		// Stores a reference, not a copy. hostChallengeText[0] and hostIntroText are one object,
		// so anything added to one shows up in the other.
		hostChallengeText[0] = hostIntroText;
		for (int i = 1; i <= 50; i++){
			hostChallengeText[i] = new List<string>();
			// This branch decides on whether the pack has at least one challenge<i> element, which
			// gives the same outcome as the Count check used elsewhere. For example, if the pack
			// has two challenge3 elements, both are kept. If it lacks challenge4, all English
			// challenge4 lines are used. If neither file has challenge4, slot 4 stays empty.
			if(xmlLanguageFile.SelectSingleNode("text/challenge" + i) != null) {
				foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/challenge" + i)) {
					hostChallengeText[i].Add(element.InnerText + " " + element.InnerText);
				}
			} else {
				foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/challenge" + i)) {
					hostChallengeText[i].Add(element.InnerText + " " + element.InnerText);
				}
			}
		}
		// Read after the challenge loop with the usual whole-list fallback. It is not part of
		// hostChallengeText.
		hostLastLevelUnlocked = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/lastLevelUnlocked")) {
			hostLastLevelUnlocked.Add(element.InnerText + " " + element.InnerText);
		}
		if(hostLastLevelUnlocked.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/lastLevelUnlocked")) {
			hostLastLevelUnlocked.Add(element.InnerText + " " + element.InnerText);
		}
	}
	/// <summary>
	/// Builds the two player lists from PlayerText.xml, using the same loading steps and whole-list
	/// fallback.
	/// </summary>
	void parsePlayerXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		playerHurtText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/playerHurt")) {
			playerHurtText.Add(element.InnerText + " " + element.InnerText);
		}
		if(playerHurtText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/playerHurt")) {
			playerHurtText.Add(element.InnerText + " " + element.InnerText);
		}
		playerPoisonedText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/playerPoisoned")) {
			playerPoisonedText.Add(element.InnerText + " " + element.InnerText);
		}
		if(playerPoisonedText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/playerPoisoned")) {
			playerPoisonedText.Add(element.InnerText + " " + element.InnerText);
		}
	}
	/// <summary>
	/// Builds uiText and the nine single UI strings from UIText.xml. Unlike the list methods, the
	/// fallback here works entry by entry, by index or by element.
	/// </summary>
	void parseUIXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		uiText = new List<string>();
		// The count of 28 is fixed, so the list has 28 entries whatever either file holds, as long
		// as the English file has at least 28 text/uiText elements.
		for (int i = 0; i < 28; i++) {
			// The XmlNodeList indexer returns null for an index past the end, which is what lets
			// each index fall back on its own. For example, if the pack has 20 uiText elements,
			// entries 0 to 19 come from the pack and 20 to 27 from English.
			XmlNode node = xmlLanguageFile.SelectNodes("text/uiText")[i];
			if(node == null) node = xmlDefaultLanguageFile0.SelectNodes("text/uiText")[i];
			// If both files lack index i, node is null here and reading InnerText throws, so the
			// English file must provide all 28.
			uiText.Add(node.InnerText + " " + node.InnerText);
		}
		// Every single-string field uses this pattern: SelectSingleNode returns the first matching
		// element, or null when there is none, and null switches to the English document. An
		// element present in the pack but empty is still used and gives a single space.
		XmlNode temp = xmlLanguageFile.SelectSingleNode("text/save");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/save");
		saveText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/load");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/load");
		loadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/launchpad");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/launchpad");
		launchpadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/smallSign");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/smallSign");
		smallSignText = temp.InnerText + " " + temp.InnerText;
		temp =  xmlLanguageFile.SelectSingleNode("text/mediumSign");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mediumSign");
		mediumSignText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/largeSign");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/largeSign");
		largeSignText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/wall");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/wall");
		wallText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/createBuilding");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/createBuilding");
		createBuildingText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/droidsOut");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/droidsOut");
		// The last UI string. After this, all nine single strings hold doubled text, taken from
		// the pack where the element exists.
		droidsOutText = temp.InnerText + " " + temp.InnerText;
	}
	/// <summary>
	/// Fills the menu, options, editor and level-setup strings from MenuText.xml. The same
	/// single-element pattern with English fallback repeats for every field, with paths grouped by
	/// section under the text root.
	/// </summary>
	void parseMenuXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		// leftScreen section: the objective header, level builder, reward header, rank 2
		// buildings, challenge master and inventory strings.
		XmlNode temp = xmlLanguageFile.SelectSingleNode("text/leftScreen/objectiveHeader");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/leftScreen/objectiveHeader");
		objectiveHeaderText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/leftScreen/levelBuilder");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/leftScreen/levelBuilder");
		levelBuilderText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/leftScreen/rewardHeader");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/leftScreen/rewardHeader");
		rewardHeaderText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/leftScreen/rank2buildings");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/leftScreen/rank2buildings");
		rank2buildingsText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/leftScreen/challengeMaster");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/leftScreen/challengeMaster");
		challengeMasterText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/leftScreen/increaseInventory");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/leftScreen/increaseInventory");
		increaseInventoryText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/leftScreen/infiniteInventory");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/leftScreen/infiniteInventory");
		infiniteInventoryText = temp.InnerText + " " + temp.InnerText;
		// rightScreen section: leaderboard and score labels. The element names "for" and "beat"
		// fill forText and beatText.
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/leaderboard");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/leaderboard");
		leaderboardText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/challenge1");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/challenge1");
		challenge1Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/playerBest");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/playerBest");
		playerBestText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/for");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/for");
		forText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/beat");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/beat");
		beatText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/levelEditor");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/levelEditor");
		levelEditorText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/loadingScores");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/loadingScores");
		loadingScoresText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/highScore");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/highScore");
		highScoreText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/rightScreen/scoringBonus");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rightScreen/scoringBonus");
		scoringBonusText = temp.InnerText + " " + temp.InnerText;
		// mainMenu section: menu heading and the return, options, reset, retry and quit entries.
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/returnToOptions");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/returnToOptions");
		returnToOptionsText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/menuHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/menuHead");
		menuHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/returnToGame");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/returnToGame");
		returnToGameText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/options");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/options");
		optionsText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/resetChallenges");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/resetChallenges");
		resetChallengesText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/quitChallenge");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/quitChallenge");
		quitChallengeText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/quitGame");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/quitGame");
		quitGameText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/retryChallenge");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/retryChallenge");
		retryChallengeText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/returnToEditor");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/returnToEditor");
		returnToEditorText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/quitEditor");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/quitEditor");
		quitEditorText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/mainMenu/resetEditor");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/mainMenu/resetEditor");
		resetEditorText = temp.InnerText + " " + temp.InnerText;
		// confirmation section: warning and confirm pairs. resetEditorConfirm is read before
		// resetEditorWarning, which has no effect because each field is assigned independently.
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/quitChallengeWarning");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/quitChallengeWarning");
		quitChallengeWarningText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/quitChallengeConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/quitChallengeConfirm");
		quitChallengeConfirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/quitEditorWarning");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/quitEditorWarning");
		quitEditorWarningText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/quitEditorConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/quitEditorConfirm");
		quitEditorConfirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/retryChallengeWarning");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/retryChallengeWarning");
		retryChallengeWarningText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/retryChallengeConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/retryChallengeConfirm");
		retryChallengeConfirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/resetEditorConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/resetEditorConfirm");
		resetEditorConfirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/resetEditorWarning");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/resetEditorWarning");
		resetEditorWarningText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/resetChallengesWarning");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/resetChallengesWarning");
		resetChallengesWarningText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/resetChallengesConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/resetChallengesConfirm");
		resetChallengesConfirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/quitGameConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/quitGameConfirm");
		quitGameConfirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/confirmYes");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/confirmYes");
		confirmYesText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/confirmation/confirmNo");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmation/confirmNo");
		confirmNoText = temp.InnerText + " " + temp.InnerText;
		// options section: the options heading, the category labels and returnToMenu.
		temp = xmlLanguageFile.SelectSingleNode("text/options/optionsHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/options/optionsHead");
		optionsHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/options/graphics");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/options/graphics");
		graphicsText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/options/audio");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/options/audio");
		audioText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/options/controls");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/options/controls");
		controlsText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/options/returnToMenu");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/options/returnToMenu");
		returnToMenuText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/options/language");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/options/language");
		languageText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/options/sprites");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/options/sprites");
		spritesText = temp.InnerText + " " + temp.InnerText;
		// graphics section, including the on and off labels and the confirm-changes countdown
		// strings, such as secondsText.
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/graphicsHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/graphicsHead");
		graphicsHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/fullscreen");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/fullscreen");
		fullscreenText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/window");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/window");
		windowText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/vsync");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/vsync");
		vsyncText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/bloodSpatters");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/bloodSpatters");
		bloodSpattersText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/on");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/on");
		onText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/off");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/off");
		offText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/confirmChanges");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/confirmChanges");
		confirmChangesText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/clickToConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/clickToConfirm");
		clickToConfirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/graphics/seconds");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/graphics/seconds");
		secondsText = temp.InnerText + " " + temp.InnerText;
		// audio section: heading and the three volume labels.
		temp = xmlLanguageFile.SelectSingleNode("text/audio/audioHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/audio/audioHead");
		audioHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/audio/musicVolume");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/audio/musicVolume");
		musicVolumeText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/audio/sfxVolume");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/audio/sfxVolume");
		sfxVolumeText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/audio/voiceVolume");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/audio/voiceVolume");
		voiceVolumeText = temp.InnerText + " " + temp.InnerText;		
		// controls section: input labels for keyboard and controller, ending with the three notice
		// strings.
		temp = xmlLanguageFile.SelectSingleNode("text/controls/controlHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/controlHead");
		controlHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/keyboard");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/keyboard");
		keyboardText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/controller");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/controller");
		controllerText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/defaultControls");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/defaultControls");
		defaultControlsText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/runLeft");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/runLeft");
		runLeftText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/runRight");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/runRight");
		runRightText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/launchHook");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/launchHook");
		launchHookText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droidControl");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droidControl");
		droidControlText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/selectItem");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/selectItem");
		selectItemText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/strategyCam");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/strategyCam");
		strategyCamText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/zoomIn");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/zoomIn");
		zoomInText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/returnBuilding");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/returnBuilding");
		returnBuildingText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/zoomOut");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/zoomOut");
		zoomOutText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/spinner");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/spinner");
		spinnerText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/spinCamera");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/spinCamera");
		spinCameraText = temp.InnerText + " " + temp.InnerText;
		// Five separate elements, droid1 to droid5, fill five separate fields rather than a list,
		// so adding a sixth would need a new field and a new block.
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droid1");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droid1");
		droid1Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droid2");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droid2");
		droid2Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droid3");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droid3");
		droid3Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droid4");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droid4");
		droid4Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droid5");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droid5");
		droid5Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/confirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/confirm");
		confirmText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/cancel");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/cancel");
		cancelText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/controls/keyConfirm");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/keyConfirm");
		keyConfirmText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/controls/leftClick");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/leftClick");
		leftClickText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/controls/rightClick");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/rightClick");
		rightClickText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/controls/helpScreen");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/helpScreen");
		helpScreenText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droidNotice");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droidNotice");
		droidNoticeText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/controls/droidNoticeController");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/droidNoticeController");
		droidNoticeControllerText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/controls/dPadNotice");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/controls/dPadNotice");
		dPadNoticeText = temp.InnerText + " " + temp.InnerText;
		// confirmExit sits directly under the text root, not inside a section, which is why its
		// path has no middle part.
		temp = xmlLanguageFile.SelectSingleNode("text/confirmExit");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/confirmExit");
		confirmExitText = temp.InnerText + " " + temp.InnerText;
		// createLoad section: heading, notice, the two labels and the placeholder string.
		temp = xmlLanguageFile.SelectSingleNode("text/createLoad/createLoadHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/createLoad/createLoadHead");
		createLoadHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/createLoad/notice");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/createLoad/notice");
		noticeText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/createLoad/createLabel");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/createLoad/createLabel");
		createLabelText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/createLoad/loadLabel");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/createLoad/loadLabel");
		loadLabelText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/createLoad/createPlace");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/createLoad/createPlace");
		createPlaceText = temp.InnerText + " " + temp.InnerText;
		// building section: launchpad editing labels. The element text/building/time is read at
		// the end of this group, into timeText.
		temp = xmlLanguageFile.SelectSingleNode("text/building/buildingHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/buildingHead");
		buildingHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/launchpadHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/launchpadHead");
		launchpadHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/apply");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/apply");
		applyText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/delay");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/delay");
		delayText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/queueDelay");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/queueDelay");
		queueDelayText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/random");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/random");
		randomText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/minimum");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/minimum");
		minimumText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/minimumGap");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/minimumGap");
		minimumGapText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/maximum");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/maximum");
		maximumText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/gap");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/gap");
		gapText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/decrease");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/decrease");
		decreaseText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/loopQueue");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/loopQueue");
		loopQueueText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/rocketAtStart");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/rocketAtStart");
		rocketAtStartText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/isActive");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/isActive");
		isActiveText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/isAi");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/isAi");
		isAiText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/isInvincible");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/isInvincible");
		isInvincibleText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/building/isGiant");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/isGiant");
		isGiantText = temp.InnerText + " " + temp.InnerText;		
		temp = xmlLanguageFile.SelectSingleNode("text/building/time");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/building/time");
		timeText = temp.InnerText + " " + temp.InnerText;
		// prizes section: the heading first, then the indexed list.
		temp = xmlLanguageFile.SelectSingleNode("text/prizes/prizeHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/prizes/prizeHead");
		prizeHeadText = temp.InnerText + " " + temp.InnerText;	
		prizeListText = new List<string>();
		// Same per-index fallback as uiText, but for 25 entries. The English file must have at
		// least 25 prizeList elements, or the read below throws on a null node.
		for (int i = 0; i < 25; i++) {
			XmlNode node = xmlLanguageFile.SelectNodes("text/prizes/prizeList")[i];
			if(node == null) node = xmlDefaultLanguageFile0.SelectNodes("text/prizes/prizeList")[i];
			prizeListText.Add(node.InnerText + " " + node.InnerText);
		}
		// rewards section: heading and three reward strings.
		temp = xmlLanguageFile.SelectSingleNode("text/rewards/rewardHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rewards/rewardHead");
		rewardHeadText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/rewards/reward1");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rewards/reward1");
		reward1Text = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/rewards/reward2");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rewards/reward2");
		reward2Text = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/rewards/reward3");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/rewards/reward3");
		reward3Text = temp.InnerText + " " + temp.InnerText;	
		// texture section. distance, density and distant are read in that order into three
		// differently named fields, so their paths need care when edited.
		temp = xmlLanguageFile.SelectSingleNode("text/texture/textureHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/textureHead");
		textureHeadText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/texture/ground");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/ground");
		groundText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/texture/underground");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/underground");
		undergroundText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/texture/sky");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/sky");
		skyText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/texture/trees");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/trees");
		treesText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/texture/distance");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/distance");
		distanceText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/texture/density");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/density");
		densityText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/texture/distant");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/texture/distant");
		distantText = temp.InnerText + " " + temp.InnerText;		
		// presets section: heading and the use-presets label.
		temp = xmlLanguageFile.SelectSingleNode("text/presets/presetsHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/presets/presetsHead");
		presetsHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/presets/usePresets");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/presets/usePresets");
		usePresetsText = temp.InnerText + " " + temp.InnerText;			
		// objective section. The element time fills timeLimitText, and namePlace, scorePlace and
		// timePlace fill the placeholder strings.
		temp = xmlLanguageFile.SelectSingleNode("text/objective/objectiveHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/objectiveHead");
		objectiveHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/collect");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/collect");
		collectText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/survive");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/survive");
		surviveText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/destroy");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/destroy");
		destroyText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/time");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/time");
		timeLimitText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/score");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/score");
		scoreText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/namePlace");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/namePlace");
		namePlaceText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/scorePlace");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/scorePlace");
		scorePlaceText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/objective/timePlace");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/objective/timePlace");
		timePlaceText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/copyright");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/copyright");
		copyrightText = temp.InnerText + " " + temp.InnerText;	
		temp = xmlLanguageFile.SelectSingleNode("text/pressToStart");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/pressToStart");		
		pressToStartText = temp.InnerText + " " + temp.InnerText;
		// language section, followed by the sprites section. Both are the last menu groups read.
		temp = xmlLanguageFile.SelectSingleNode("text/language/languageHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/language/languageHead");
		languageHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/language/notice1");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/language/notice1");
		notice1Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/language/notice2");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/language/notice2");
		notice2Text = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/sprites/spritesHead");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/sprites/spritesHead");
		spriteHeadText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/sprites/notice");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/sprites/notice");
		spriteNoticeText = temp.InnerText + " " + temp.InnerText;
	}
	/// <summary>
	/// Builds one levelText per level for levels 1 to 50 from LevelText.xml. Each of title,
	/// objective and objective2 falls back to English on its own.
	/// </summary>
	void parseLevelXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		levelInfoText = new List<levelText>();
		// The range 1 to 50 matches the 50 challenge slots built by parseHostXML.
		for(int i = 1; i <= 50; i++) {
			levelText aLevel = new levelText();
			// For i = 12 the path is text/level12/title. The English file must have all three
			// elements for every level, since a null node here would throw on InnerText.
			XmlNode temp = xmlLanguageFile.SelectSingleNode("text/level" + i.ToString() + "/title");
			if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/level" + i.ToString() + "/title");
			aLevel.title = temp.InnerText + " " + temp.InnerText;
			temp = xmlLanguageFile.SelectSingleNode("text/level" + i.ToString() + "/objective");
			if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/level" + i.ToString() + "/objective");
			aLevel.objective = temp.InnerText + " " + temp.InnerText;
			temp = xmlLanguageFile.SelectSingleNode("text/level" + i.ToString() + "/objective2");
			if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/level" + i.ToString() + "/objective2");
			aLevel.objective2 = temp.InnerText + " " + temp.InnerText;
			// signText starts empty, and nothing in this method adds to it.
			aLevel.signText = new List<string>();
			// "D2" pads to two digits: i = 7 gives "07_Challenge_07", and i = 12 gives
			// "12_Challenge_12".
			string levelname = i.ToString("D2") + "_Challenge_" + i.ToString("D2");
			// Load reads the level's .dat file. When the file is absent it logs and returns null,
			// so the loop carries on to the next level.
			LevelData ld = Load(levelname);
			// Added in loop order, so the entry for level i sits at index i - 1.
			levelInfoText.Add(aLevel);
		}
	}
	/// <summary>
	/// Builds the three lists and the single strings from LockerText.xml, mixing the whole-list
	/// fallback used for lists with the single-element fallback used for strings.
	/// </summary>
	void parseLockerXML (string xmlfile, bool defaultOnly = false){
		XmlDocument xmlLanguageFile = new XmlDocument();
		if(!defaultOnly) {
			if(File.Exists(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile)) {
				xmlLanguageFile.LoadXml(File.ReadAllText(Application.streamingAssetsPath + Path.DirectorySeparatorChar + "languagePacks" + Path.DirectorySeparatorChar + languagePack + Path.DirectorySeparatorChar + xmlfile));
			} else {
				TextAsset xmlTextAsset = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
				xmlLanguageFile.LoadXml(xmlTextAsset.text);
			}
		}
		TextAsset xmlTextAsset0 = (TextAsset)Resources.Load("English" + "/" + xmlfile.Substring(0, xmlfile.Length - 4));
		XmlDocument xmlDefaultLanguageFile0 = new XmlDocument();
		xmlDefaultLanguageFile0.LoadXml(xmlTextAsset0.text);
		if(defaultOnly) xmlLanguageFile = xmlDefaultLanguageFile0;
		// Reads text/challenge2 with the whole-list fallback. This list is separate from
		// hostChallengeText[2], which comes from HostText.xml.
		challenge2Text = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/challenge2")) {
			challenge2Text.Add(element.InnerText + " " + element.InnerText);
		}
		if(challenge2Text.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/challenge2")) {
			challenge2Text.Add(element.InnerText + " " + element.InnerText);
		}
		landText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/land")) {
			landText.Add(element.InnerText + " " + element.InnerText);
		}
		if(landText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/land")) {
			landText.Add(element.InnerText + " " + element.InnerText);
		}
		hurtText = new List<string>();
		foreach (XmlElement element in xmlLanguageFile.SelectNodes("text/hurt")) {
			hurtText.Add(element.InnerText + " " + element.InnerText);
		}
		if(hurtText.Count == 0) foreach (XmlElement element in xmlDefaultLanguageFile0.SelectNodes("text/hurt")) {
			hurtText.Add(element.InnerText + " " + element.InnerText);
		}
		// The single strings from here to spawnText each come from one element under the text
		// root, with English used when the pack lacks that element.
		XmlNode temp = xmlLanguageFile.SelectSingleNode("text/shinies");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/shinies");
		shiniesText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/hook");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/hook");
		hookText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/useBuzzer");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/useBuzzer");
		useBuzzerText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getCash");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getCash");
		getCashText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getSack");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getSack");
		getSackText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getSacks");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getSacks");
		getSacksText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getSpeed");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getSpeed");
		getSpeedText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getGlove");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getGlove");
		getGloveText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getChip");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getChip");
		getChipText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getSyringe");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getSyringe");
		getSyringeText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/getStopwatch");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/getStopwatch");
		getStopwatchText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/avoidShard");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/avoidShard");
		avoidShardText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/collectPrize");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/collectPrize");
		collectPrizeText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/waste");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/waste");
		wasteText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/core");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/core");
		coreText = temp.InnerText + " " + temp.InnerText;
		temp = xmlLanguageFile.SelectSingleNode("text/spawn");
		if(temp == null) temp = xmlDefaultLanguageFile0.SelectSingleNode("text/spawn");
		spawnText = temp.InnerText + " " + temp.InnerText;
	}
	
	/// <summary>
	/// Returns one random entry from the given list. It works with any of the list fields, such as
	/// GameText_double.getText(GameText_double.droidHurtText).
	/// </summary>
	public static string getText (List<string> type){
		List<string> currentList = type;
		// The int overload of Random.Range excludes its maximum, so for Count 3 the index is 0, 1
		// or 2. For an empty list the range gives 0, and indexing then throws, so the list passed
		// in must have at least one entry.
		return currentList[UnityEngine.Random.Range(0, currentList.Count)];
	}
	/// <summary>
	/// Reads a level from StreamingAssets/levelData/Standard Levels/&lt;levelName&gt;.dat.
	/// parseLevelXML always passes a name, so the default "level" is used only by other callers.
	/// </summary>
	LevelData Load (string levelName = "level") {
		if (File.Exists(Application.streamingAssetsPath + "/levelData/Standard Levels/" + levelName + ".dat")) {
			// The file is read with BinaryFormatter, so its contents must be a serialized
			// LevelData whose type matches the one in this build.
			BinaryFormatter bf = new BinaryFormatter();
			string loadpath = Application.streamingAssetsPath + "/levelData/Standard Levels/" + levelName + ".dat";
			FileStream file = File.Open(loadpath, FileMode.Open);
			// The cast throws if the stream holds some other type.
			LevelData data = (LevelData)bf.Deserialize(file);
			file.Close();
			return data;
	    } else {
	    	// On a missing file it logs the full path it tried and returns null, so callers must
	    	// handle a null LevelData.
	    	Debug.Log("Load failed for " + Application.streamingAssetsPath + "/levelData/Standard Levels/" + levelName + ".dat");
	    	return null;
	    }
	}
}
