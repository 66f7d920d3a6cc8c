/*
 * Runs the in-game pause and options menu. changeMode picks which panel is shown and, when a
 * controller is in use, which button starts selected. Update then redraws every label each frame
 * from SaveLoad and from this class's pending values. Graphics choices stay in local fields until
 * previewResolution hands them to SaveLoad and starts a 15-second countdown, which reverts them
 * unless confirmResolution is called. Rebinding starts in setKeyIndex, which locks the controls
 * screen and opens a prompt; Update then reads a key or Rewired button and passes it to
 * setKeyBinding or setControllerBinding. Uploads started from quitGame are polled in Update
 * through Steamworks UGC progress and shown as a smoothed percentage until FinishUpload.
 */
using Rewired;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;

/// <summary>
/// Holds only menu state and pending graphics values; saved settings, bindings and uploads are read
/// from and written to the SaveLoad component found beside the GameManager.
/// </summary>
public class OptionsMenu : MonoBehaviour {

	/// <summary>
	/// Found by name in Awake; ConfirmLanguage reads its GameText component to switch the active
	/// language.
	/// </summary>
	private GameManager manager;
	/// <summary>
	/// Holds the saved settings, key bindings and upload state that Update displays and that the
	/// handlers change.
	/// </summary>
	private SaveLoad saveLoad;
	public Font japaneseFont;
	public Font russianFont;
	public Font chineseFont;
	public Font koreanFont;
	/// <summary>
	/// Set by Update once an upload is being polled, and cleared when changeMode enters LANGUAGE or
	/// SPRITE; while set and the result button is showing, the displayed percentage eases toward
	/// 100.
	/// </summary>
	private bool startedUploading = false;
	/// <summary>
	/// One of the mode constants below; changeMode sets it, and handleController, quitGame, goBack
	/// and FinishUpload all branch on it.
	/// </summary>
	private int optionMode;
	/// <summary>
	/// Reset to 0 by changeMode and not read anywhere else in this class.
	/// </summary>
	private int optionSelected;
	/// <summary>
	/// Set by setKeyIndex in controller mode so that the first Update pass with the prompt open
	/// does not read buttons.
	/// </summary>
	private bool justOpened = false;
	/// <summary>
	/// Displayed upload progress from 0 to 100; Update moves it smoothly toward the value derived
	/// from the Steam byte counts instead of jumping.
	/// </summary>
	private float uploadPercent;
	private EventSystem eventSystem;

	/// <summary>
	/// Two localized labels built in Start, shown in Update by indexing with quality.
	/// </summary>
	private string[] qualityNames = null;
	/// <summary>
	/// Cached at the end of setupText, so setLanguageUploadButton and setSpriteUploadButton only
	/// work after setupText has run once, which Start does.
	/// </summary>
	private GameObject languageUploadButton;
	private GameObject spriteUploadButton;

	/// <summary>
	/// Menu mode identifiers passed to changeMode and stored in optionMode; the values only need to
	/// be distinct, and the switch statements compare them directly.
	/// </summary>
	public const int MAIN = 0;
	public const int OPTIONS = 1;
	public const int QUITCHALLENGE =2;
	public const int QUITGAME = 3;
	public const int VIDEO = 4;
	public const int AUDIO = 5;
	public const int CONTROLS = 6;
	public const int RETRYCHALLENGE = 7;
	public const int SAVELOAD = 8;
	public const int OBJECTIVE = 9;
	public const int TEXTURE = 10;
	public const int PRIZES = 11;
	public const int BUILDING = 12;
	public const int LAUNCHPAD = 13;
	public const int REWARDS = 15;
	public const int PRESETS = 16;
	public const int RESETLEVELS = 17;
	public const int LANGUAGE = 18;
	public const int SPRITE = 19;
	public const int UPLOADLEVEL = 20;
	public const int UPLOADLANGUAGE = 21;
	public const int UPLOADSPRITE = 22;
	public const int MYSUPPLIES = 23;
	public const int CHALLENGESUPPLIES = 24;

	/// <summary>
	/// Panels switched on and off by changeMode; the objective, save/load, texture, building,
	/// prizes and rewards panels are null-checked there before use.
	/// </summary>
	public GameObject mainMenuEditor;
	public GameObject mainMenuStudio;
	public GameObject mainMenu;
	public GameObject optionMenu;
	public GameObject quitMenu;
	public GameObject videoMenu;
	public GameObject audioMenu;
	public GameObject controlMenu;
	/// <summary>
	/// Modal prompt shown while waiting for a new key or button; handleController ignores input
	/// while it is active.
	/// </summary>
	public GameObject keyPrompt;
	/// <summary>
	/// Modal countdown shown after previewResolution; Update reverts the graphics settings when its
	/// timer runs out.
	/// </summary>
	public GameObject confirmPrompt;
	public GameObject saveLoadMenu;
	public GameObject objectiveMenu;
	public GameObject textureMenu;
	public GameObject prizesMenu;
	public GameObject buildingMenu;
	public GameObject rewardsMenu;
	public GameObject presetsMenu;
	public GameObject languageMenu;
	public GameObject spriteMenu;
	public GameObject suppliesMenu;
	public Button quitButton;
	public GameObject elecAnim1;
	public Text quitText;
	public Text warningText;

	/// <summary>
	/// Pending resolution index into Screen.resolutions; it is applied only through
	/// previewResolution and confirmResolution.
	/// </summary>
	private int testResolution = 0;
	/// <summary>
	/// Pending quality index; it wraps over QualitySettings.names in increaseQuality and
	/// decreaseQuality.
	/// </summary>
	private int quality = 0;
	private bool fullscreen = false;
	private bool vSync = true;
	/// <summary>
	/// Seconds left before unconfirmed graphics settings revert; previewResolution sets it to 15
	/// and Update counts it down.
	/// </summary>
	private float revertTime;
	/// <summary>
	/// Real-time length of the last frame, computed in Update from Time.realtimeSinceStartup, so it
	/// keeps advancing even when Time.timeScale is changed.
	/// </summary>
	public float timeDelta;
	private float timePassed = 0;
	/// <summary>
	/// Accumulated real time driving the background's bobbing motion.
	/// </summary>
	private float timeOffset = 0;
	public float sensitivity;


	//keycode stuff
	private static KeyCode[] validKeyCodes = (KeyCode[]) Enum.GetValues(typeof(KeyCode));
	/// <summary>
	/// Rewired player 0; every controller button, D-pad and axis read in this class comes from this
	/// player.
	/// </summary>
	private Player controllerPlayer;
	/// <summary>
	/// Not assigned or read in this class; resolution lists are read straight from
	/// Screen.resolutions.
	/// </summary>
	private Resolution[] resolutions;
	/// <summary>
	/// True from the moment quitGame starts an upload until FinishUpload; while true, Update polls
	/// Steam and keeps the UploadProgress panel visible.
	/// </summary>
	private bool isItemUploading;
	/// <summary>
	/// Refreshed every frame during an upload from saveLoad.GetCurrentItem and passed to
	/// SteamUGC.GetItemUpdateProgress.
	/// </summary>
	private UGCUpdateHandle_t UGCUpdateHandle;
	/// <summary>
	/// Written by GetItemUpdateProgress through out parameters; the percentage is computed only
	/// when totalBytes is above zero.
	/// </summary>
	private ulong currentBytes;
	private ulong totalBytes;



	/// <summary>
	/// Looks up its collaborators by scene object name, so objects named GameManager and
	/// EventSystem must exist before this runs; if either is missing, GetComponent is called on
	/// null and throws.
	/// </summary>
	private void Awake(){
		optionMode = MAIN;
		manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		saveLoad = GameObject.Find("GameManager").GetComponent<SaveLoad>();
		controllerPlayer = ReInput.players.GetPlayer(0);
		eventSystem = (GameObject.Find("EventSystem")).GetComponent<EventSystem>();

		isItemUploading = false;
		UGCUpdateHandle = default(UGCUpdateHandle_t);
	}

	/// <summary>
	/// Copies the saved graphics settings into the pending fields so that the video panel first
	/// shows what is actually applied, then fills every label through setupText.
	/// </summary>
	private void Start(){
		timeOffset = 0;
		keyPrompt.SetActive(false);
		confirmPrompt.SetActive(false);
		testResolution = (int) saveLoad.resolutionMode;
		quality = (int) saveLoad.detailLevel;
		fullscreen = saveLoad.fullscreen;
		vSync = saveLoad.vSync;
		setupText();

		// Hidden at start; from then on Update shows or hides it each frame according to
		// isItemUploading.
		transform.Find ("Canvas/Background/UploadProgress").gameObject.SetActive(false);

		qualityNames = new string[2];
		qualityNames[0] = GameText.normalQualityText;
		qualityNames[1] = GameText.bestQualityText;
	}

	/// <summary>
	/// Any nonzero argument shows the language upload button and zero hides it.
	/// </summary>
	public void setLanguageUploadButton(int i){
		if (i != 0) {
			languageUploadButton.SetActive(true);
		} else {
			languageUploadButton.SetActive(false);
		}
	}

	/// <summary>
	/// Same rule as the language version: nonzero shows the sprite upload button and zero hides it.
	/// </summary>
	public void setSpriteUploadButton(int i){
		if (i != 0) {
			spriteUploadButton.SetActive(true);
		} else {
			spriteUploadButton.SetActive(false);
		}
	}

	/// <summary>
	/// The argument is passed straight to SaveLoad: handleController sends -1 or 1 for the left or
	/// right D-pad, and changeMode sends 0 when entering the language panel. OverlayPanel is told
	/// afterwards so that it can refresh.
	/// </summary>
	public void setLanguage( int i ){
		saveLoad.setLanguage (i);
		OverlayPanel.languageControllerChanged ();
	}

	/// <summary>
	/// The step value is forwarded unchanged to SaveLoad, with the same -1, 1 and 0 pattern as
	/// setLanguage.
	/// </summary>
	public void setSprites( int i ){
		saveLoad.setSprites (i);
	}

	public void toggleBlood(){
		saveLoad.toggleBlood ();
	}

	public void toggleGrayScale(){
		saveLoad.toggleGrayScale ();
	}


	/// <summary>
	/// Only the MYSUPPLIES and CHALLENGESUPPLIES modes enter a branch. In the first, each of the 21
	/// preset fields Key1 to Key21 is parsed with int.Parse, which throws FormatException on empty
	/// or non-numeric text.
	/// </summary>
	public void togglePauseGame(){
		if(optionMode == MYSUPPLIES){
			for(int i = 1; i<= 21; i++){
				string key = "Key" + (i).ToString () + "/InputField";
				int count = int.Parse(presetsMenu.transform.Find (key).GetComponent<InputField> ().text);
			}
		}else if(optionMode == CHALLENGESUPPLIES){
			for (int i = 1; i <= 10; i++){
				string key = "Key" + (i).ToString () + "/Toggle";
			}
		}
	}

	/// <summary>
	/// The three volume handlers take no value; handleController moves the matching scrollbar
	/// first, then calls one of these so SaveLoad can apply it.
	/// </summary>
	public void setMusicVolume(){
		saveLoad.setMusicVolume ();
	}

	public void setSfxVolume(){
		saveLoad.setSfxVolume ();
	}

	public void setVoiceVolume(){
		saveLoad.setVoiceVolume ();
	}

	/// <summary>
	/// Resets bindings in SaveLoad and notifies OverlayPanel; the key labels pick up the new
	/// bindings in the next Update.
	/// </summary>
	public void defaultControls(){
		saveLoad.defaultControls ();
		OverlayPanel.languageControllerChanged ();
	}

	/// <summary>
	/// Wraps forward over the available resolutions: with 5 entries, index 4 steps to 0.
	/// </summary>
	public void nextResPage(){
		testResolution ++;
		if(testResolution >= Screen.resolutions.Length)
			testResolution = 0;
	}

	/// <summary>
	/// Wraps backward: with 5 entries, index 0 steps to 4.
	/// </summary>
	public void previousResPage(){
		testResolution --;
		if(testResolution < 0)
			testResolution = Screen.resolutions.Length - 1;
	}

	/// <summary>
	/// Cycles over every quality level Unity reports, wrapping from the last level to 0.
	/// </summary>
	public void increaseQuality(){
		quality ++;
		if(quality >= QualitySettings.names.Length)
			quality = 0;
	}

	public void decreaseQuality(){
		quality --;
		if(quality < 0)
			quality = QualitySettings.names.Length - 1;
	}

	/// <summary>
	/// Only flips the pending value; nothing changes on screen until previewResolution.
	/// </summary>
	public void switchFullscreen(){
		fullscreen = !fullscreen;
	}

	public void toggleController(){
		saveLoad.toggleController ();
		OverlayPanel.languageControllerChanged ();
	}

	/// <summary>
	/// Selects which keyboard sub-page is visible: 0 basic controls, 1 spawn controls, 2 droid
	/// quick keys. Update switches the three sub-panels to match.
	/// </summary>
	private int controlPage = 0;
	/// <summary>
	/// Any value at or above 3 resets to page 0 and any value below 0 goes to page 2, so steps of
	/// +1 and -1 wrap around the three pages.
	/// </summary>
	public void togglePage(int increment){
		controlPage += increment;
		if (controlPage >= 3) {
			controlPage = 0;
		} else if (controlPage < 0) {
			controlPage = 2;
		}
	}

	public void switchVSync(){
		vSync = !vSync;
	}

	/// <summary>
	/// Redraws the whole menu every frame from current state, then runs controller navigation,
	/// upload progress, the rebinding prompt and the graphics revert countdown, in that order.
	/// </summary>
	void Update(){
		// While a controller is in use, Select is called again on the currently selected button
		// each frame so that its selected state is reapplied.
		if ((bool)saveLoad.useController) {
			if (eventSystem.currentSelectedGameObject != null && eventSystem.currentSelectedGameObject.GetComponent<Button> () != null) {
				eventSystem.currentSelectedGameObject.GetComponent<Button> ().Select ();
			}
		}
			

		// Page titles indexed by controlPage, which stays between 0 and 2.
		string[] pageNames = {GameText.basicControlsText, GameText.spawnControlsText, GameText.droidQuickKeysText};
		if(timePassed == 0){
			timeDelta = Time.realtimeSinceStartup - 0.01666f;
		}
		// Frame time measured with real time, so the bobbing and the revert countdown keep running
		// whatever Time.timeScale is.
		timeDelta = Time.realtimeSinceStartup - timePassed;
		timePassed = Time.realtimeSinceStartup;
		timeOffset += timeDelta;

		// Bobs the background vertically by up to 2.5 units; the factor 4 inside the cosine gives
		// a period of about 1.57 seconds.
		transform.Find ("Canvas/Background").localPosition = new Vector3(0f, Mathf.Cos(timeOffset * 4) * 2.5f, 0f);
		// The volume bars are scaled horizontally by the saved volume, so a volume of 0.5 draws
		// the bar at half width.
		transform.Find ("Canvas/Background/AudioMenu/MusicVolume/Backing").localScale = new Vector3 (saveLoad.musicVolume, 1f);
		transform.Find ("Canvas/Background/AudioMenu/SFXVolume/Backing").localScale = new Vector3 (saveLoad.sfxVolume, 1f);
		transform.Find ("Canvas/Background/AudioMenu/VoiceVolume/Backing").localScale = new Vector3 (saveLoad.voiceVolume, 1f);

		// Shows either the keyboard or the controller layout, and only while the controls screen
		// is open.
		if (controlMenu.activeInHierarchy) {
			transform.Find ("Canvas/Background/ControlsScreen/Keyboard").gameObject.SetActive (!(bool)saveLoad.useController);
			transform.Find ("Canvas/Background/ControlsScreen/Controller").gameObject.SetActive ((bool)saveLoad.useController);
		}

		// The keyboard key labels are rewritten from SaveLoad every frame, so a new binding shows
		// up without any extra refresh call.
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key1").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.leftKey);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key2").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.rightKey);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key3").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.launchHook);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key4").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.cameraSpin);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key5").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.stratCamKey);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key6").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.spinnerKey);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key7").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.menuKey);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key8").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.upKey);
		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key9").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.downKey);

		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/SpawnControls/Key2").gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.cancelBuilding);

		// Droid quick-key labels Key1 onward follow the length of saveLoad.droidKeys, so the scene
		// needs one label per entry.
		for (int i = 0; i < saveLoad.droidKeys.Length; i++) {
			string objectString = "Canvas/Background/ControlsScreen/Keyboard/DroidQuickKeys/Key" + (i + 1);

			transform.Find (objectString).gameObject.GetComponent<Text> ().text = getKeyString (saveLoad.droidKeys [i]);
		}

		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/PageToggle/Text").gameObject.GetComponent<Text> ().text = pageNames [controlPage];

		transform.Find ("Canvas/Background/ControlsScreen/ControlToggle/Text").gameObject.GetComponent<Text> ().text = (saveLoad.useController) ? GameText.controllerText : GameText.keyboardText;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key1").gameObject.GetComponent<Text> ().text = GameText.leftStickText;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key2").gameObject.GetComponent<Text> ().text = GameText.rightStickText;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key3").gameObject.GetComponent<Text> ().text = saveLoad.hookButton;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key4").gameObject.GetComponent<Text> ().text = saveLoad.cameraButton;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key5").gameObject.GetComponent<Text> ().text = saveLoad.stratCamButton;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key6").gameObject.GetComponent<Text> ().text = saveLoad.spinnerButton;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key7").gameObject.GetComponent<Text> ().text = saveLoad.confirmButton;
		transform.Find ("Canvas/Background/ControlsScreen/Controller/Key8").gameObject.GetComponent<Text> ().text =  saveLoad.flipDroids;

		// Ties the progress panel's visibility to isItemUploading, so it disappears the frame
		// after FinishUpload clears the flag.
		transform.Find ("Canvas/Background/UploadProgress").gameObject.SetActive (isItemUploading);


		// Clamps the pending index in case Screen.resolutions has fewer entries than the saved
		// index expects.
		if(testResolution >= Screen.resolutions.Length)
			testResolution = Screen.resolutions.Length - 1;
		transform.Find ("Canvas/Background/GraphicsMenu/Resolution/Text").gameObject.GetComponent<Text> ().text = Screen.resolutions [testResolution].width.ToString () + "x" + Screen.resolutions [testResolution].height.ToString ();
		transform.Find ("Canvas/Background/GraphicsMenu/Quality/Text").gameObject.GetComponent<Text> ().text = qualityNames[quality];
		transform.Find ("Canvas/Background/GraphicsMenu/Fullscreen/Text").gameObject.GetComponent<Text> ().text = (fullscreen) ? GameText.fullscreenText : GameText.windowText;
		transform.Find ("Canvas/Background/GraphicsMenu/VSync/Text").gameObject.GetComponent<Text> ().text = GameText.vsyncText + ((vSync) ? GameText.onText : GameText.offText);
		transform.Find ("Canvas/Background/GraphicsMenu/BloodSetting/Text").gameObject.GetComponent<Text> ().text = GameText.bloodSpattersText + (((bool)saveLoad.bloodOn) ? GameText.onText: GameText.offText);
		transform.Find ("Canvas/Background/GraphicsMenu/GrayScale/Text").gameObject.GetComponent<Text> ().text = GameText.droidNoirText + ((saveLoad.grayscale) ? GameText.onText: GameText.offText);


		// Exactly one keyboard sub-page is visible, chosen by controlPage.
		controlMenu.transform.Find("Keyboard/BasicControls").gameObject.SetActive(controlPage == 0);
		controlMenu.transform.Find("Keyboard/SpawnControls").gameObject.SetActive(controlPage == 1);
		controlMenu.transform.Find("Keyboard/DroidQuickKeys").gameObject.SetActive(controlPage == 2);

		// The language and sprite toggles show a folder name taken from SaveLoad's static lists,
		// indexed by the current selection.
		languageMenu.transform.Find ("LanguageToggle/Text").gameObject.GetComponent<Text> ().text = SaveLoad.languageFolders [(int)saveLoad.language];
		spriteMenu.transform.Find ("SpriteToggle/Text").gameObject.GetComponent<Text> ().text = SaveLoad.spriteFolders [(int)saveLoad.spriteSet];

		// Controller navigation runs after the redraw, so its changes appear in the next frame.
		handleController ();
		//update the percentage
		if (startedUploading && transform.Find ("Canvas/Background/UploadProgress/MenuButton").gameObject.activeSelf) {
			// Once polling has started and the result button is visible, the value closes a fifth
			// of the remaining gap each frame: 80 becomes 84, then 87.2. Otherwise it creeps up by
			// the frame's unscaled time.
			uploadPercent += (100 - uploadPercent) / 5f;
		} else {
			uploadPercent += Time.unscaledDeltaTime;
		}
			
		if(isItemUploading){
			// Marks that polling has started, which enables the easing toward 100 above once the
			// result button appears.
			startedUploading = true;

			UGCUpdateHandle = saveLoad.GetCurrentItem ();
			EItemUpdateStatus itemStatus = SteamUGC.GetItemUpdateProgress(UGCUpdateHandle, out currentBytes, out totalBytes);
			// The result button appears as soon as SaveLoad reports that the item is no longer
			// uploading.
			transform.Find ("Canvas/Background/UploadProgress/MenuButton").gameObject.SetActive(!saveLoad.isItemUploading());

			if(transform.Find ("Canvas/Background/UploadProgress/MenuButton").gameObject.activeSelf){
				// The label shows success only for k_EResultOK; every other result counts as a
				// failure.
				transform.Find ("Canvas/Background/UploadProgress/Label").gameObject.GetComponent<Text> ().text = (saveLoad.getUploadResult() == EResult.k_EResultOK) ? GameText.uploadSuccessText : GameText.uploadFailedText;
			}

			if(totalBytes > 0){
				Debug.Log("Progress: " + currentBytes.ToString() + "/" + totalBytes.ToString() +
				          " " + (saveLoad.isItemUploading()));
				// Byte progress is mapped to 0–48: 96/totalBytes*currentBytes is halved. For
				// example, 50 of 100 bytes gives 48, halved to 24.
				float percent = ((96f/totalBytes) * currentBytes);
				percent = (percent / 2f);

				// The content-uploading stage adds 48, so that stage covers 48–96. In the example
				// above, 24 becomes 72.
				if(itemStatus == EItemUpdateStatus.k_EItemUpdateStatusUploadingContent){
					percent += 48f;
				}
					
				Debug.Log ("percent " + percent + " " + uploadPercent);
				// When the target is more than one point ahead, the display closes a tenth of the
				// gap: from 20 toward 72 it becomes 25.2. Otherwise it creeps up by unscaled time,
				// so it never stalls visibly.
				if(percent > uploadPercent + 1){
					uploadPercent += (percent - uploadPercent) / 10;
				}else{
					uploadPercent += Time.unscaledDeltaTime;
				}
				// Kept below 100 while bytes are still reported, so 100% is only reached after the
				// upload ends.
				if(uploadPercent > 99.9f){
					uploadPercent = 99.9f;
				}
				// Shows the live percentage with one decimal while SaveLoad still reports
				// uploading, and the final success or failure text once it stops.
				if(saveLoad.isItemUploading()){
					transform.Find ("Canvas/Background/UploadProgress/Label").gameObject.GetComponent<Text> ().text = GameText.uploadProgressText + "%" + uploadPercent.ToString("0.0");
				}else{
					if(saveLoad.getUploadResult() == EResult.k_EResultOK){
						transform.Find ("Canvas/Background/UploadProgress/Label").gameObject.GetComponent<Text> ().text = GameText.uploadSuccessText;
					}else{
						transform.Find ("Canvas/Background/UploadProgress/Label").gameObject.GetComponent<Text> ().text = GameText.uploadFailedText;
					}
				}
			}
		}
		// Final cap on the displayed value; the easing and creeping above can otherwise overshoot
		// 100.
		if (uploadPercent > 100f) {
			uploadPercent = 100f;
		}
		// Once the upload has finished, the success or failure text set above stays.
		if (saveLoad.isItemUploading())
			transform.Find ("Canvas/Background/UploadProgress/Label").gameObject.GetComponent<Text> ().text = GameText.uploadProgressText + "%" + uploadPercent.ToString("0.0");

		// While the rebinding prompt is open, its title copies the label of the action being
		// rebound, and this frame's input is checked for a new binding.
		if(keyPrompt.activeInHierarchy){
			// Fallback path, used if no case below matches the current page and keyIndex.
			string relevantKey = "Function";
			if ((bool)saveLoad.useController) {
				// Controller labels are numbered from 1, so keyIndex 0 maps to Label1.
				relevantKey = "Canvas/Background/ControlsScreen/Controller/Label" + (keyIndex + 1);
			} else {
				switch (controlPage) {
				case 0:
					relevantKey = "Canvas/Background/ControlsScreen/Keyboard/BasicControls/Label" + (keyIndex + 1);
					break;
				case 1:
					// Spawn page indices do not line up with label numbers: keyIndex 9 maps to
					// Label1, 10 to Label2 and 11 to Label5.
					if (keyIndex == 9) {
						relevantKey = "Canvas/Background/ControlsScreen/Keyboard/SpawnControls/Label1";
					} else if (keyIndex == 10) {
						relevantKey = "Canvas/Background/ControlsScreen/Keyboard/SpawnControls/Label2";
					} else if (keyIndex == 11) {
						relevantKey = "Canvas/Background/ControlsScreen/Keyboard/SpawnControls/Label5";
					}
					break;
				case 2:
					// Droid quick keys use keyIndex 12 to 21, so subtracting 11 gives Label1 to
					// Label10; keyIndex 15 maps to Label4.
					relevantKey = "Canvas/Background/ControlsScreen/Keyboard/DroidQuickKeys/Label" + (keyIndex - 11);
					break;
				}
			}
			keyPrompt.transform.Find("KeyBinding").GetComponent<Text> ().text = transform.Find(relevantKey).gameObject.GetComponent<Text>().text;
			if ((bool)saveLoad.useController) {
				// Escape cancels a controller rebind from the keyboard, even though controller
				// input is being read.
				if (Input.GetKeyDown (KeyCode.Escape)) {
					cancelBinding ();
				}
				// Skips one frame after the prompt opens, so a button still reported as pressed in
				// that frame is not taken as the new binding.
				if (!justOpened) {
					if (controllerPlayer.GetAnyButtonDown()) {
						// Buttons are checked in a fixed order and the first one pressed wins; any
						// other button, such as the D-pad or Start, plays the no-access sound and
						// leaves the prompt open.
						if (controllerPlayer.GetButtonDown ("A"))
							setControllerBinding ("A");
						else if (controllerPlayer.GetButtonDown ("B"))
							setControllerBinding ("B");
						else if (controllerPlayer.GetButtonDown ("X"))
							setControllerBinding ("X");
						else if (controllerPlayer.GetButtonDown ("Y"))
							setControllerBinding ("Y");
						else if (controllerPlayer.GetButtonDown ("RS"))
							setControllerBinding ("RS");
						else if (controllerPlayer.GetButtonDown ("LS"))
							setControllerBinding ("LS");
						else if (controllerPlayer.GetButtonDown ("LB"))
							setControllerBinding ("LB");
						else if (controllerPlayer.GetButtonDown ("RB"))
							setControllerBinding ("RB");
						else
							GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("Library").GetComponent<Library> ().uiNoAccessSFX);
					}
				} else {
					// Clears the skip flag so that the following frame reads buttons normally.
					justOpened = false;
				}
			} else if (Input.anyKeyDown) {
				// Escape always cancels and can never become a keyboard binding.
				if (Input.GetKeyDown (KeyCode.Escape)) {
					cancelBinding ();
				} else {
					// Every KeyCode is tested. If several keys go down in the same frame,
					// setKeyBinding runs once for each, and the last one in enum order is what
					// stays stored.
					foreach (KeyCode kcode in validKeyCodes) {
						if (Input.GetKeyDown (kcode)) {
							setKeyBinding (kcode);
						}
					}
				}
			}

		}

		// Counts down the revert timer in real time while the confirm prompt is visible.
		if(confirmPrompt.activeInHierarchy){
			revertTime -= timeDelta;
			// Shows whole seconds rounded up: 14.3 seconds left shows 15, and 0.2 shows 1.
			string timeString = GameText.clickToConfirmText + ((int)revertTime + 1).ToString() + GameText.secondsText;
			confirmPrompt.transform.Find ("Label").gameObject.GetComponent<Text> ().text = timeString;
			if(revertTime <= 0){
				// When time runs out, SaveLoad restores the previous settings. The pending fields
				// are then reloaded from it so the video panel shows what is really applied, and
				// the controls locked by previewResolution are unlocked.
				saveLoad.revertGraphicsSettings ();
				fullscreen = saveLoad.fullscreen;
				vSync = saveLoad.vSync;
				testResolution = (int) saveLoad.resolutionMode;
				quality = (int) saveLoad.detailLevel;
				enableGraphicsButtons (true);
				confirmPrompt.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Handles D-pad, stick and face-button navigation for the current panel. It does nothing when
	/// a controller is not in use or while a rebind prompt is waiting for a button.
	/// </summary>
	private void handleController(){
		if (!(bool)saveLoad.useController || keyPrompt.activeInHierarchy) {
			return;
		}
		// In most modes a press counts once, either a D-pad press this frame or a stick flick
		// reported by ControlManager; the AUDIO case replaces these with held inputs.
		bool leftpressed = controllerPlayer.GetButtonDown ("DPadLeft") || ControlManager.stickLeft;
		bool rightpressed = controllerPlayer.GetButtonDown ("DPadRight") || ControlManager.stickRight;

		// Looks up the EventSystem by name again instead of using the cached field; the result is
		// the button the left and right presses act on.
		GameObject selectedObject = GameObject.Find("EventSystem").GetComponent<EventSystem>().currentSelectedGameObject;

		// Y returns to the main menu from any mode. Because changeMode updates optionMode first,
		// the switch below then sees MAIN and does nothing.
		if (controllerPlayer.GetButtonDown ("Y")) {
			changeMode (MAIN);
		}



		// B steps back one level: from OPTIONS to MAIN, from the settings panels to OPTIONS, from
		// the confirmation modes to MAIN, and from the upload confirmations to their language or
		// sprite panel.
		switch (optionMode) {
		case OPTIONS:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (MAIN);
			}
			break;
		case VIDEO:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (OPTIONS);
			}

			// Resolution and quality step by direction, left for previous and right for next.
			if (leftpressed) {
				if (selectedObject == videoMenu.transform.Find ("Resolution").gameObject) {
					previousResPage ();
				} else if (selectedObject == videoMenu.transform.Find ("Quality").gameObject) {
					decreaseQuality ();
				} 
			}
			if (rightpressed) {
				if (selectedObject == videoMenu.transform.Find ("Resolution").gameObject) {
					nextResPage ();
				} else if (selectedObject == videoMenu.transform.Find ("Quality").gameObject) {
					increaseQuality ();
				} 
			}
			// Two-state settings flip on either direction, so left and right do the same thing for
			// them.
			if (leftpressed || rightpressed) {
				if (selectedObject == videoMenu.transform.Find ("Fullscreen").gameObject) {
					switchFullscreen ();
				} else if (selectedObject == videoMenu.transform.Find ("VSync").gameObject) {
					switchVSync ();
				} else if (selectedObject == videoMenu.transform.Find ("BloodSetting").gameObject) {
					toggleBlood ();
				} else if (selectedObject == videoMenu.transform.Find ("GrayScale").gameObject) {
					toggleGrayScale ();
				}
			}
			break;

		case AUDIO:
			// Audio uses held inputs, the D-pad or the stick past 0.25, so holding a direction
			// keeps moving the slider by 0.01 every frame.
			leftpressed = controllerPlayer.GetButton ("DPadLeft") || controllerPlayer.GetAxis ("Horizontal") < -0.25f;
			rightpressed = controllerPlayer.GetButton ("DPadRight") || controllerPlayer.GetAxis ("Horizontal") > 0.25f;
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (OPTIONS);
			}
			if (leftpressed) {
				if (selectedObject == audioMenu.transform.Find ("MusicVolume").gameObject) {
					// Unity's Scrollbar keeps its value within 0 to 1, so repeated steps stop at
					// the ends before the volume is passed on to SaveLoad.
					selectedObject.GetComponent<Scrollbar> ().value -= 0.01f;
					setMusicVolume ();
				} else if (selectedObject == audioMenu.transform.Find ("SFXVolume").gameObject) {
					selectedObject.GetComponent<Scrollbar> ().value -= 0.01f;
					setSfxVolume ();
				} else if (selectedObject == audioMenu.transform.Find ("VoiceVolume").gameObject) {
					selectedObject.GetComponent<Scrollbar> ().value -= 0.01f;
					setVoiceVolume ();
				}
			}
			if (rightpressed) {
				if (selectedObject == audioMenu.transform.Find ("MusicVolume").gameObject) {
					selectedObject.GetComponent<Scrollbar> ().value += 0.01f;
					setMusicVolume ();
				} else if (selectedObject == audioMenu.transform.Find ("SFXVolume").gameObject) {
					selectedObject.GetComponent<Scrollbar> ().value += 0.01f;
					setSfxVolume ();
				} else if (selectedObject == audioMenu.transform.Find ("VoiceVolume").gameObject) {
					selectedObject.GetComponent<Scrollbar> ().value += 0.01f;
					setVoiceVolume ();
				}
			}
			break;

		case CONTROLS:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (OPTIONS);
			}
			// The only left/right action on the controls screen switches between keyboard and
			// controller layouts.
			if (leftpressed || rightpressed) {
				if (selectedObject == controlMenu.transform.Find ("ControlToggle").gameObject) {
					toggleController ();
				}
			}
			break;

		case LANGUAGE:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (OPTIONS);
			}
			// Steps the language selection by -1 or +1 through setLanguage; the confirmed language
			// is applied later by ConfirmLanguage.
			if (leftpressed && selectedObject == languageMenu.transform.Find("LanguageToggle").gameObject) {
				setLanguage (-1);
			} 
			if (rightpressed && selectedObject == languageMenu.transform.Find("LanguageToggle").gameObject) {
				setLanguage (1);
			}
			break;

		case SPRITE:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (OPTIONS);
			}
			if (leftpressed && selectedObject == spriteMenu.transform.Find("SpriteToggle").gameObject) {
				setSprites (-1);
			} 
			if (rightpressed && selectedObject == spriteMenu.transform.Find("SpriteToggle").gameObject) {
				setSprites (1);
			}
			break;

		case QUITCHALLENGE:
		case QUITGAME:
		case RETRYCHALLENGE:
		case RESETLEVELS:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (MAIN);
			}
			break;

		case UPLOADLANGUAGE:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (LANGUAGE);
			}
			break;

		case UPLOADSPRITE:
			if (controllerPlayer.GetButtonDown ("B")) {
				changeMode (SPRITE);
			}
			break;
		}
	}

	/// <summary>
	/// Called when the upload result is dismissed. It leaves the upload mode for its parent panel,
	/// then clears isItemUploading so Update stops polling and hides the progress panel.
	/// </summary>
	public void FinishUpload(){
		switch (optionMode) {
		case UPLOADLEVEL:
			// For level uploads this calls togglePauseGame instead of changeMode.
			togglePauseGame ();
			break;
		case UPLOADLANGUAGE:
			changeMode (LANGUAGE);
			break;
		case UPLOADSPRITE:
			changeMode (SPRITE);
			break;
		default:
			break;
		}
		isItemUploading = false;
	}

	/// <summary>
	/// Closes the rebind prompt without storing anything and makes the controls screen usable
	/// again, undoing the locks set by setKeyIndex for the current input mode.
	/// </summary>
	private void cancelBinding(){
		if ((bool)saveLoad.useController) {
			// Controller layout: Key1 to Key8 plus the navigation buttons are re-enabled, using
			// paths relative to controlMenu.
			for (int i = 1; i <= 8; i++) {
				string key = "Controller/Key" + i;
				controlMenu.transform.Find (key).gameObject.GetComponent<Button> ().interactable = true;
			}
			controlMenu.transform.Find ("BackToOptions").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("DefaultControls").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("ControlToggle").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("ControlToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("ControlToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("Keyboard/PageToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("Keyboard/PageToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;

			keyPrompt.SetActive (false);
		} else {
			// Keyboard layout: the 9 basic keys, the 10 droid quick keys and the spawn-page cancel
			// key, all locked by setKeyIndex, are re-enabled.
			for (int i = 1; i <= 9; i++) {
				string key = "Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key" + i;
				transform.Find (key).gameObject.GetComponent<Button> ().interactable = true;
			}
			for (int i = 1; i <= 10; i++) {
				string key = "Canvas/Background/ControlsScreen/Keyboard/DroidQuickKeys/Key" + i;
				transform.Find (key).gameObject.GetComponent<Button> ().interactable = true;
			}

			transform.Find ("Canvas/Background/ControlsScreen/Keyboard/SpawnControls/Key2").gameObject.GetComponent<Button> ().interactable = true;

			transform.Find ("Canvas/Background/ControlsScreen/BackToOptions").gameObject.GetComponent<Button> ().interactable = true;
			transform.Find ("Canvas/Background/ControlsScreen/DefaultControls").gameObject.GetComponent<Button> ().interactable = true;

			controlMenu.transform.Find ("ControlToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("ControlToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("Keyboard/PageToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("Keyboard/PageToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;
			controlMenu.transform.Find ("ControlToggle").gameObject.GetComponent<Button> ().interactable = true;
			keyPrompt.SetActive (false);
		}
	}

	/// <summary>
	/// Central mode switch. It records the mode, sets each panel's visibility to match, chooses the
	/// starting selection for controller users, fills the confirmation texts, and refreshes
	/// graphics or audio values from SaveLoad when those panels open.
	/// </summary>
	public void changeMode(int mode){
		optionMode = mode;
		optionSelected = 0;

		// The quit panel works as a shared yes/no dialog for all seven confirmation modes; its
		// texts are set in the switch at the end.
		quitMenu.SetActive(mode == QUITCHALLENGE || mode == QUITGAME || mode == RETRYCHALLENGE || mode == RESETLEVELS || mode == UPLOADLEVEL || mode == UPLOADLANGUAGE || mode == UPLOADSPRITE);
		optionMenu.SetActive(mode == OPTIONS);
		videoMenu.SetActive(mode == VIDEO);
		audioMenu.SetActive(mode == AUDIO);
		controlMenu.SetActive(mode == CONTROLS);
		languageMenu.SetActive(mode == LANGUAGE);
		// Entering the language panel resets the upload-started flag, and the selection is passed
		// a step of 0, so stepping starts from SaveLoad's current language.
		if (mode == LANGUAGE) {
			saveLoad.setLanguage (0);
			startedUploading = false;
		}
		spriteMenu.SetActive(mode == SPRITE);
		if (mode == SPRITE) {
			saveLoad.setSprites (0);
			startedUploading = false;
		}
		suppliesMenu.SetActive (mode == CHALLENGESUPPLIES);
		// The legal-agreement button appears only in the three upload modes.
		quitMenu.transform.Find ("LegalAgreement").gameObject.SetActive ((mode == UPLOADLEVEL || mode == UPLOADLANGUAGE || mode == UPLOADSPRITE));
		// The editor panels are optional, since the truth test on a Unity object is false when no
		// object is set, and they are closed in every mode.
		if (objectiveMenu) {objectiveMenu.SetActive(false);}
		if (saveLoadMenu) {saveLoadMenu.SetActive(false);}
		if (textureMenu) {textureMenu.SetActive(false);}
		if (buildingMenu) {buildingMenu.SetActive(false);}
		if (prizesMenu) {prizesMenu.SetActive(false);}
		if (rewardsMenu) {rewardsMenu.SetActive(false);}
		if (presetsMenu) {presetsMenu.SetActive(mode == MYSUPPLIES);}
		if(optionMode == CHALLENGESUPPLIES){
			for (int i = 1; i <= 10; i++){
				string key = "Key" + (i).ToString () + "/Toggle";
			}
		}
		presetsMenu.transform.Find("Text").gameObject.GetComponent<Text>().text = (optionMode == MYSUPPLIES) ? GameText.supplyBoxText : GameText.presetsHeadText;

		// With a controller, each panel opens with a known button selected so navigation has a
		// starting point. The quit dialog defaults to QuitNo, so an accidental confirm does not
		// quit or upload.
		if ((bool)saveLoad.useController) {
			if (mode == OPTIONS) {
				eventSystem.SetSelectedGameObject (optionMenu.transform.Find ("ConfigureGraphics").gameObject);
			}

			if (mode == QUITCHALLENGE || mode == QUITGAME || mode == RETRYCHALLENGE || mode == RESETLEVELS || mode == UPLOADLEVEL || mode == UPLOADLANGUAGE || mode == UPLOADSPRITE) {
				eventSystem.SetSelectedGameObject (quitMenu.transform.Find ("QuitNo").gameObject);
			}
			if (mode == VIDEO) {
				eventSystem.SetSelectedGameObject (videoMenu.transform.Find ("Resolution").gameObject);
			}

			if (mode == AUDIO) {
				eventSystem.SetSelectedGameObject (audioMenu.transform.Find ("MusicVolume").gameObject);
			}

			if (mode == CONTROLS) {
				eventSystem.SetSelectedGameObject (controlMenu.transform.Find ("ControlToggle").gameObject);
			}

			if (mode == LANGUAGE) {
				eventSystem.SetSelectedGameObject (languageMenu.transform.Find ("LanguageToggle").gameObject);
			}

			if (mode == SPRITE) {
				eventSystem.SetSelectedGameObject (spriteMenu.transform.Find ("SpriteToggle").gameObject);
			}
		} else {
			// For mouse and keyboard users the selection is cleared, so no button stays
			// highlighted.
			eventSystem.firstSelectedGameObject = null;
			eventSystem.SetSelectedGameObject (null);
		}


		switch(mode){
			case QUITCHALLENGE:
				warningText.text = GameText.quitChallengeWarningText;
				quitText.text = GameText.quitChallengeConfirmText;
				break;
		
			case QUITGAME:
				warningText.text = "";
				quitText.text = GameText.quitGameConfirmText;
				break;

			case UPLOADLEVEL:
				warningText.text = GameText.tosAgreementText;
				quitText.text = GameText.uploadLevelText;
				break;

			case UPLOADLANGUAGE:
				warningText.text = GameText.tosAgreementText;
				quitText.text = GameText.uploadLanguageText;
				break;

			case UPLOADSPRITE:
				warningText.text = GameText.tosAgreementText;
				quitText.text = GameText.uploadSpriteText;
				break;
			
			case RETRYCHALLENGE:
				warningText.text = GameText.retryChallengeWarningText;
				quitText.text = GameText.retryChallengeConfirmText;
				break;

			case RESETLEVELS:
				warningText.text = GameText.resetChallengesWarningText;
				quitText.text = GameText.resetChallengesConfirmText;
				break;
			
			case VIDEO:
				// Opening the video panel discards pending choices that were never confirmed by
				// reloading them from SaveLoad.
				testResolution = (int) saveLoad.resolutionMode;
				quality = (int) saveLoad.detailLevel;
				fullscreen = saveLoad.fullscreen;
				vSync = saveLoad.vSync;
				break;
			case AUDIO:
				// Opening the audio panel moves the scrollbars to the saved volumes, so D-pad
				// steps start from the real values.
				audioMenu.transform.Find ("MusicVolume").GetComponent<Scrollbar> ().value = saveLoad.musicVolume;
				audioMenu.transform.Find ("SFXVolume").GetComponent<Scrollbar> ().value = saveLoad.sfxVolume;
				audioMenu.transform.Find ("VoiceVolume").GetComponent<Scrollbar> ().value = saveLoad.voiceVolume;
				break;
		}
	}

	/// <summary>
	/// The order matters: GameText switches to the chosen language first, so setupText then
	/// rewrites every label in it; after that the choice is saved and the menu returns to OPTIONS.
	/// </summary>
	public void ConfirmLanguage(){
		manager.GetComponent<GameText> ().changeLanguage ((int) saveLoad.language);
		setupText ();
		saveLoad.SavePlayerData ();
		changeMode (OPTIONS);
	}

	/// <summary>
	/// The sprite choice was already passed to SaveLoad by setSprites; this only saves it and
	/// returns to OPTIONS.
	/// </summary>
	public void ConfirmSprites(){
		saveLoad.SavePlayerData ();
		changeMode (OPTIONS);
	}

	//functions
	public void quitGame(){
		// Acts on whichever confirmation mode is open. Quitting saves first and then exits the
		// application, while the challenge actions only restore Time.timeScale to 1.
		if(optionMode == QUITGAME){
			saveLoad.SavePlayerData();
			Application.Quit ();
		}else if(optionMode == QUITCHALLENGE){
			Time.timeScale = 1;
		}else if(optionMode == RETRYCHALLENGE){
			Time.timeScale = 1;
			// Besides restoring time, a retry sets the static GameManager.failedWon to 2.
			GameManager.failedWon = 2;
		}else if(optionMode == RESETLEVELS){
			Time.timeScale = 1;
			saveLoad.ResetChallenges();
			saveLoad.SavePlayerData();
		}else if (optionMode == UPLOADLEVEL) {
			// Resets the displayed percentage before the upload starts; setting isItemUploading
			// makes Update begin polling Steam.
			uploadPercent = 0;
			saveLoad.UploadLevel ();
			isItemUploading = true;

		}else if (optionMode == UPLOADLANGUAGE) {
			// A language upload starts only when the selected language index is not 0, and a
			// sprite upload follows the same rule; otherwise the dialog stays open and nothing
			// happens.
			if ((int)saveLoad.language != 0) {
				uploadPercent = 0;
				saveLoad.UploadLanguage ();
				isItemUploading = true;
			}
		} else if (optionMode == UPLOADSPRITE) {
			if ((int)saveLoad.spriteSet != 0) {
				uploadPercent = 0;
				saveLoad.UploadSprite ();
				isItemUploading = true;
			}
		}

	}	

	/// <summary>
	/// Cancel path for the yes/no dialog: upload confirmations return to their own panel and every
	/// other mode returns to MAIN. Level uploads go through togglePauseGame, the same as in
	/// FinishUpload.
	/// </summary>
	public void goBack(){
		switch (optionMode) {
		case UPLOADLEVEL:
			togglePauseGame ();
			break;
		case UPLOADLANGUAGE:
			changeMode (LANGUAGE);
			break;
			
		case UPLOADSPRITE:
			changeMode (SPRITE);
			break;
		default:
			changeMode (MAIN);
			break;
		}
	}	


	/// <summary>
	/// Opens the rebind prompt for one action and locks the buttons that could interfere. The index
	/// is 0–8 for basic keys, 9–11 for spawn keys and 12–21 for droid quick keys; Update later
	/// reads it to label the prompt and store the binding.
	/// </summary>
	public void setKeyIndex(int index){
		if ((bool)saveLoad.useController) {
			// Set only for controllers; keyboard capture reads Input.anyKeyDown and has no skip
			// frame.
			justOpened = true;

			for (int i = 1; i <= 8; i++) {
				string key = "Canvas/Background/ControlsScreen/Controller/Key" + i;
				// Locks the binding buttons for the active layout, so a second rebind cannot start
				// while the prompt waits.
				transform.Find (key).gameObject.GetComponent<Button> ().interactable = false;
			}
		} else {
			for (int i = 1; i <= 9; i++) {
				string key = "Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key" + i;
				transform.Find (key).gameObject.GetComponent<Button> ().interactable = false;
			}
			for (int i = 1; i <= 10; i++) {
				string key = "Canvas/Background/ControlsScreen/Keyboard/DroidQuickKeys/Key" + i;
				transform.Find (key).gameObject.GetComponent<Button> ().interactable = false;
			}

			transform.Find ("Canvas/Background/ControlsScreen/Keyboard/SpawnControls/Key2").gameObject.GetComponent<Button> ().interactable = false;
		}
		transform.Find ("Canvas/Background/ControlsScreen/BackToOptions").gameObject.GetComponent<Button> ().interactable = false;
		transform.Find ("Canvas/Background/ControlsScreen/DefaultControls").gameObject.GetComponent<Button> ().interactable = false;
		controlMenu.transform.Find ("ControlToggle/LastPage").gameObject.GetComponent<Button> ().interactable = false;
		controlMenu.transform.Find ("ControlToggle/NextPage").gameObject.GetComponent<Button> ().interactable = false;
		controlMenu.transform.Find ("ControlToggle").gameObject.GetComponent<Button> ().interactable = false;
		controlMenu.transform.Find ("Keyboard/PageToggle/LastPage").gameObject.GetComponent<Button> ().interactable = false;
		controlMenu.transform.Find ("Keyboard/PageToggle/NextPage").gameObject.GetComponent<Button> ().interactable = false;



		keyPrompt.SetActive(true);
		// Stored after the prompt is activated; Update reads it on the next frame to label the
		// prompt and choose the target field.
		keyIndex = index;
		Debug.Log(" set key index" + keyIndex);
	}

	private int keyIndex;
	/// <summary>
	/// Stores a controller button name in the SaveLoad field chosen by keyIndex, after re-enabling
	/// the controls screen and closing the prompt. OverlayPanel is notified afterwards.
	/// </summary>
	private void setControllerBinding(string codeIn){
		for (int i = 1; i <= 8; i++) {
			string key = "Controller/Key" + i;
			controlMenu.transform.Find (key).gameObject.GetComponent<Button> ().interactable = true;
		}
		controlMenu.transform.Find ("BackToOptions").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("DefaultControls").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("ControlToggle").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("ControlToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("ControlToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("Keyboard/PageToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("Keyboard/PageToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;
		keyPrompt.SetActive(false);

		Debug.Log(" set key bigni" + keyIndex);

		// Indices 0–11 each map to a field; 7 and 8 share flipDroids, 6 and 9 share confirmButton,
		// and 3 and 11 share cameraButton. An index outside 0–11 changes nothing.
		switch (keyIndex) {
		case 0:
			saveLoad.droidbutton1 = codeIn;
			break;
		case 1:
			saveLoad.droidbutton2 = codeIn;
			break;
		case 2:
			saveLoad.hookButton = codeIn;
			break;
		case 3:
			saveLoad.cameraButton = codeIn;
			break;
		case 4:
			saveLoad.stratCamButton = codeIn;
			break;
		case 5:
			saveLoad.spinnerButton = codeIn;
			break;
		case 6:
			saveLoad.confirmButton = codeIn;
			break;
		case 7:
			saveLoad.flipDroids = codeIn;
			break;
		case 8:
			saveLoad.flipDroids = codeIn;
			break;
		case 9:
			saveLoad.confirmButton = codeIn;
			break;
		case 10:
			saveLoad.cancelButton = codeIn;
			break;
		case 11:
			saveLoad.cameraButton = codeIn;
			break;
		}
		OverlayPanel.languageControllerChanged ();
	}

	/// <summary>
	/// Keyboard counterpart of setControllerBinding: it re-enables the keyboard layout's buttons,
	/// closes the prompt, and writes the captured KeyCode to the SaveLoad field for keyIndex.
	/// </summary>
	private void setKeyBinding(KeyCode codeIn){

		for (int i = 1; i <= 9; i++) {
			string key = "Canvas/Background/ControlsScreen/Keyboard/BasicControls/Key" + i;
			transform.Find (key).gameObject.GetComponent<Button> ().interactable = true;
		}
		for (int i = 1; i <= 10; i++) {
			string key = "Canvas/Background/ControlsScreen/Keyboard/DroidQuickKeys/Key" + i;
			transform.Find (key).gameObject.GetComponent<Button> ().interactable = true;
		}

		transform.Find ("Canvas/Background/ControlsScreen/Keyboard/SpawnControls/Key2").gameObject.GetComponent<Button> ().interactable = true;
		transform.Find ("Canvas/Background/ControlsScreen/BackToOptions").gameObject.GetComponent<Button> ().interactable = true;
		transform.Find ("Canvas/Background/ControlsScreen/DefaultControls").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("ControlToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("ControlToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("Keyboard/PageToggle/LastPage").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("Keyboard/PageToggle/NextPage").gameObject.GetComponent<Button> ().interactable = true;
		controlMenu.transform.Find ("ControlToggle").gameObject.GetComponent<Button> ().interactable = true;
		keyPrompt.SetActive(false);

		Debug.Log(" set key bigni" + keyIndex + " to " + getKeyString(codeIn));

		switch (keyIndex) {
		case 0:
			saveLoad.leftKey = codeIn;
			break;
		case 1:
			saveLoad.rightKey = codeIn;
			break;
		case 2:
			saveLoad.launchHook = codeIn;
			break;
		case 3:
			saveLoad.cameraSpin = codeIn;
			break;
		case 4:
			saveLoad.stratCamKey = codeIn;
			break;
		case 5:
			saveLoad.spinnerKey = codeIn;
			break;
		case 6:
			saveLoad.menuKey = codeIn;
			break;
		case 7:
			saveLoad.upKey = codeIn;
			break;
		case 8:
			saveLoad.downKey = codeIn;
			break;

		case 9:
			saveLoad.useItem = codeIn;
			break;
		case 10:
			saveLoad.cancelBuilding = codeIn;
			break;
		case 11:
			saveLoad.callDroid = codeIn;
			break;
		case 17:
		case 16:
		case 15:
		case 14:
		case 13:
		case 12:
		case 18:
		case 19:
		case 20:
		case 21:
			// Droid quick keys occupy indices 12 to 21, so subtracting 12 gives slots 0 to 9 of
			// droidKeys: keyIndex 15 writes droidKeys[3]. Any index above 21 changes nothing.
			saveLoad.droidKeys [keyIndex - 12] = codeIn;
			break;
		}
		// Notifies OverlayPanel of the change; the key labels on this screen refresh in the next
		// Update.
		OverlayPanel.languageControllerChanged ();
	}

	//graphics weirdness
	public void previewResolution(){
		saveLoad.testResolution(testResolution, quality, fullscreen, vSync);

		confirmPrompt.SetActive(true);
		if ((bool)saveLoad.useController) {
			// Controller users start with the prompt's confirm button selected, so one press keeps
			// the new settings.
			eventSystem.SetSelectedGameObject (confirmPrompt.transform.Find("MenuButton").gameObject);
		}
		// Locks the graphics controls so the pending values cannot change during the countdown.
		enableGraphicsButtons(false);
		revertTime = 15;
	}

	public void confirmResolution(){
		// Makes the pending values permanent in SaveLoad, unlocks the graphics controls and closes
		// the countdown prompt before it can revert.
		saveLoad.confirmGraphicsSettings (testResolution, quality, fullscreen, vSync);
		enableGraphicsButtons(true);
		confirmPrompt.SetActive(false);
		if ((bool)saveLoad.useController) {
			eventSystem.SetSelectedGameObject (videoMenu.transform.Find ("BackToMenu").gameObject);
		}
	}

	/// <summary>
	/// Turns the graphics panel's step buttons, the apply button and the back button on or off
	/// together; previewResolution, confirmResolution and the revert branch in Update use it.
	/// </summary>
	public void enableGraphicsButtons(bool enable){
		transform.Find ("Canvas/Background/GraphicsMenu/Resolution/NextPage").gameObject.GetComponent<Button> ().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/Resolution/LastPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/Quality/NextPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/Quality/LastPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/BloodSetting/NextPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/BloodSetting/LastPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/Fullscreen/NextPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/Fullscreen/LastPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/VSync/NextPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/VSync/LastPage").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/ChangeSettings").gameObject.GetComponent<Button>().interactable = enable;
		transform.Find ("Canvas/Background/GraphicsMenu/BackToMenu").gameObject.GetComponent<Button>().interactable = enable;
	}	

	//Misc Functions
	private string getKeyString(KeyCode codeIn){
		switch (codeIn) {
		case KeyCode.Mouse0:
			return GameText.leftClickText;
		case KeyCode.Mouse1:
			return GameText.rightClickText;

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
			return "" + codeIn.ToString();
		}
	}

	/// <summary>
	/// Does nothing unless Steam has initialised; otherwise it opens the workshop legal agreement
	/// in the Steam overlay browser.
	/// </summary>
	public void showLegalAgreement(){
		if(!SteamManager.Initialized) {
			return;
		}
		Steamworks.SteamFriends.ActivateGameOverlayToWebPage ("http://steamcommunity.com/workshop/workshoplegalagreement/?appid=YOUR_STEAM_APP_ID");
	}

	/// <summary>
	/// Opens the Steam overlay's achievements page, with the same guard on Steam being initialised.
	/// </summary>
	public void showAchievements(){
		if(!SteamManager.Initialized) {
			return;
		}
		Steamworks.SteamFriends.ActivateGameOverlay ("Achievements");
	}

	/// <summary>
	/// Writes the current GameText strings into the labels of every panel, including the editor
	/// panels. It runs in Start and again after ConfirmLanguage, so labels follow a language
	/// change.
	/// </summary>
	public void setupText(){
		mainMenuStudio.transform.Find ("Text").GetComponent<Text> ().text = GameText.menuHeadText;
		mainMenuStudio.transform.Find ("ReturnToGame/Text").GetComponent<Text> ().text = GameText.returnToGameText;
		mainMenuStudio.transform.Find ("QuitGame/Text").GetComponent<Text> ().text = GameText.quitGameText;
		mainMenuStudio.transform.Find ("Options/Text").GetComponent<Text> ().text = GameText.optionsText;
		mainMenuStudio.transform.Find ("ResetChallenges/Text").GetComponent<Text> ().text = GameText.resetChallengesText;
		mainMenuStudio.transform.Find ("Achievements/Text").GetComponent<Text> ().text = GameText.achievementsText;
		mainMenu.transform.Find("Text").GetComponent<Text> ().text = GameText.menuHeadText;
		mainMenu.transform.Find("ReturnToGame/Text").GetComponent<Text> ().text = GameText.returnToGameText;
		mainMenu.transform.Find("QuitChallenge/Text").GetComponent<Text> ().text = GameText.quitChallengeText;
		mainMenu.transform.Find("Options/Text").GetComponent<Text> ().text = GameText.optionsText;
		mainMenu.transform.Find("Retry/Text").GetComponent<Text> ().text = GameText.retryChallengeText;

		mainMenuEditor.transform.Find ("Text").GetComponent<Text> ().text = GameText.menuHeadText;
		mainMenuEditor.transform.Find("ReturnToGame/Text").GetComponent<Text> ().text = GameText.returnToEditorText;
		mainMenuEditor.transform.Find("QuitChallenge/Text").GetComponent<Text> ().text = GameText.quitEditorText;
		mainMenuEditor.transform.Find("Options/Text").GetComponent<Text> ().text = GameText.optionsText;
		mainMenuEditor.transform.Find("Retry/Text").GetComponent<Text> ().text = GameText.resetEditorText;

		optionMenu.transform.Find("Text").GetComponent<Text> ().text = GameText.optionsHeadText;
		optionMenu.transform.Find("ConfigureGraphics/Text").GetComponent<Text> ().text = GameText.graphicsText;
		optionMenu.transform.Find("ConfigureAudio/Text").GetComponent<Text> ().text = GameText.audioText;
		optionMenu.transform.Find("ConfigureControls/Text").GetComponent<Text> ().text = GameText.controlsText;
		optionMenu.transform.Find("ConfigureText/Text").GetComponent<Text> ().text = GameText.languageText;
		optionMenu.transform.Find("ConfigureSprites/Text").GetComponent<Text> ().text = GameText.spritesText;
		optionMenu.transform.Find("BackToMenu/Text").GetComponent<Text> ().text = GameText.returnToMenuText;

		quitMenu.transform.Find("QuitNo/Text").GetComponent<Text> ().text = GameText.confirmNoText;
		quitMenu.transform.Find("QuitYes/Text").GetComponent<Text> ().text = GameText.confirmYesText;
		quitMenu.transform.Find ("LegalAgreement/Text").GetComponent<Text> ().text = GameText.viewTosText;

		videoMenu.transform.Find("Text").GetComponent<Text> ().text = GameText.graphicsHeadText;
		videoMenu.transform.Find("BackToMenu/Text").GetComponent<Text> ().text = GameText.returnToOptionsText;
		videoMenu.transform.Find("ChangeSettings/Text").GetComponent<Text> ().text = GameText.confirmChangesText;

		audioMenu.transform.Find("Text").GetComponent<Text> ().text = GameText.audioHeadText;
		audioMenu.transform.Find ("MusicVolume/Label").GetComponent<Text> ().text = GameText.musicVolumeText;
		audioMenu.transform.Find ("SFXVolume/Label").GetComponent<Text> ().text = GameText.sfxVolumeText;
		audioMenu.transform.Find ("VoiceVolume/Label").GetComponent<Text> ().text = GameText.voiceVolumeText;
		audioMenu.transform.Find ("BackToOptions/Text").GetComponent<Text> ().text = GameText.returnToOptionsText;

		controlMenu.transform.Find("Text").GetComponent<Text> ().text = GameText.controlHeadText;

		controlMenu.transform.Find("DefaultControls/Text").GetComponent<Text> ().text = GameText.defaultControlsText;
		controlMenu.transform.Find("BackToOptions/Text").GetComponent<Text> ().text = GameText.returnToOptionsText;
		keyPrompt.transform.Find("Label").GetComponent<Text> ().text = GameText.keyConfirmText;

		controlMenu.transform.Find ("Keyboard/BasicControls/Label1").gameObject.GetComponent<Text> ().text = GameText.runLeftText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label2").gameObject.GetComponent<Text> ().text = GameText.runRightText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label3").gameObject.GetComponent<Text> ().text = GameText.launchHookText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label4").gameObject.GetComponent<Text> ().text = GameText.spinCameraText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label5").gameObject.GetComponent<Text> ().text = GameText.strategyCamText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label6").gameObject.GetComponent<Text> ().text = GameText.spinnerText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label7").gameObject.GetComponent<Text> ().text = GameText.helpScreenText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label8").gameObject.GetComponent<Text> ().text = GameText.zoomInText;
		controlMenu.transform.Find ("Keyboard/BasicControls/Label9").gameObject.GetComponent<Text> ().text = GameText.zoomOutText;

	

		controlMenu.transform.Find ("Keyboard/SpawnControls/Label2").gameObject.GetComponent<Text> ().text = GameText.returnBuildingText;
		controlMenu.transform.Find ("Keyboard/SpawnControls/Label3").gameObject.GetComponent<Text> ().text = GameText.packAwayBuildingText;
		controlMenu.transform.Find ("Keyboard/SpawnControls/Label6").gameObject.GetComponent<Text> ().text = GameText.clearDroidQueueText;
		controlMenu.transform.Find ("Keyboard/SpawnControls/Label7").gameObject.GetComponent<Text> ().text = GameText.reDirectDroidsText;


		controlMenu.transform.Find ("Keyboard/SpawnControls/Key3").gameObject.GetComponent<Text> ().text = GameText.doubleLeftClickText;
		controlMenu.transform.Find ("Keyboard/SpawnControls/Key4").gameObject.GetComponent<Text> ().text = GameText.onBuildingIconText;
		controlMenu.transform.Find ("Keyboard/SpawnControls/Key6").gameObject.GetComponent<Text> ().text = GameText.doubleLeftClickText;
		controlMenu.transform.Find ("Keyboard/SpawnControls/Key7").gameObject.GetComponent<Text> ().text = GameText.doubleLeftClickText;
		controlMenu.transform.Find ("Keyboard/SpawnControls/Key8").gameObject.GetComponent<Text> ().text = GameText.clickAheadOfDroidsText;

		// Droid labels follow the length of droidKeys and index GameText.droidListText with the
		// same counter, so that list needs at least as many entries.
		for (int i = 0; i < saveLoad.droidKeys.Length; i++) {
			string key = "Keyboard/DroidQuickKeys/Label" + (i + 1);
			controlMenu.transform.Find(key).gameObject.GetComponent<Text> ().text = GameText.droidListText [i];
		}

		controlMenu.transform.Find ("Controller/Label1").gameObject.GetComponent<Text> ().text = GameText.runText;
		controlMenu.transform.Find ("Controller/Label2").gameObject.GetComponent<Text> ().text = GameText.aimHookText;
		controlMenu.transform.Find ("Controller/Label3").gameObject.GetComponent<Text> ().text = GameText.launchHookText;
		controlMenu.transform.Find ("Controller/Label4").gameObject.GetComponent<Text> ().text = GameText.spinCameraText;
		controlMenu.transform.Find ("Controller/Label5").gameObject.GetComponent<Text> ().text = GameText.strategyCamText;
		controlMenu.transform.Find ("Controller/Label6").gameObject.GetComponent<Text> ().text = GameText.spinnerText;
		controlMenu.transform.Find ("Controller/Label7").gameObject.GetComponent<Text> ().text = GameText.confirmText;
		controlMenu.transform.Find ("Controller/Label8").gameObject.GetComponent<Text> ().text = GameText.droidControlText;
		controlMenu.transform.Find ("Controller/Notice1").gameObject.GetComponent<Text> ().text = GameText.droidNoticeControllerText;
		controlMenu.transform.Find ("Controller/Notice2").gameObject.GetComponent<Text> ().text = GameText.dPadNoticeText;

		buildingMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;
		buildingMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.buildingHeadText;
		buildingMenu.transform.Find ("BuildingInspector/Launchpad/RocketAtStart/Label").gameObject.GetComponent<Text> ().text = GameText.rocketAtStartText;
		buildingMenu.transform.Find ("BuildingInspector/IsAIToggle/Label").gameObject.GetComponent<Text> ().text = GameText.isAiText;
		buildingMenu.transform.Find ("BuildingInspector/IsActiveToggle/Label").gameObject.GetComponent<Text> ().text = GameText.isActiveText;
		buildingMenu.transform.Find ("BuildingInspector/x10Health/Label").gameObject.GetComponent<Text> ().text = GameText.isGiantText;
		buildingMenu.transform.Find ("BuildingInspector/IsInvincible/Label").gameObject.GetComponent<Text> ().text = GameText.isInvincibleText;

		saveLoadMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;
		saveLoadMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.createLoadHeadText;
		saveLoadMenu.transform.Find ("CreateField/Placeholder").gameObject.GetComponent<Text> ().text = GameText.createPlaceText;
		saveLoadMenu.transform.Find ("CreateField/Label").gameObject.GetComponent<Text> ().text = GameText.createLabelText;
		saveLoadMenu.transform.Find ("LoadLabel").gameObject.GetComponent<Text> ().text = GameText.loadLabelText;
		saveLoadMenu.transform.Find ("Notice").gameObject.GetComponent<Text> ().text = GameText.noticeText;

		prizesMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;
		prizesMenu.transform.Find ("SpinnerToggleGroup/Text").gameObject.GetComponent<Text> ().text = GameText.prizeHeadText;

		// Prize labels follow the length of GameText.prizeListText, so the scene needs a
		// SpinnerToggle child numbered from 1 for each entry.
		for (int i = 0; i < GameText.prizeListText.Count; i++) {
			prizesMenu.transform.Find ("SpinnerToggleGroup/SpinnerToggle" + (i + 1) + "/Label").gameObject.GetComponent<Text> ().text = GameText.prizeListText [i];
		}

		rewardsMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;
		rewardsMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.rewardHeadText;
		rewardsMenu.transform.Find ("Reward1/Label").gameObject.GetComponent<Text> ().text = GameText.reward1Text;
		rewardsMenu.transform.Find ("Reward2/Label").gameObject.GetComponent<Text> ().text = GameText.reward2Text;
		rewardsMenu.transform.Find ("Reward3/Label").gameObject.GetComponent<Text> ().text = GameText.reward3Text;

		objectiveMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;
		objectiveMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.objectiveHeadText;
		objectiveMenu.transform.Find ("TimeInput/Label").gameObject.GetComponent<Text> ().text = GameText.timeLimitText;
		objectiveMenu.transform.Find ("ScoreInput/Label").gameObject.GetComponent<Text> ().text = GameText.scoreText;

		textureMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;
		textureMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.textureHeadText;
		textureMenu.transform.Find ("GroundTexture/Label").gameObject.GetComponent<Text> ().text = GameText.groundText;
		textureMenu.transform.Find ("SubgroundTexture/Label").gameObject.GetComponent<Text> ().text = GameText.undergroundText;
		textureMenu.transform.Find ("SkyTexture/Label").gameObject.GetComponent<Text> ().text = GameText.skyText;
		textureMenu.transform.Find ("TreesTexture/Label").gameObject.GetComponent<Text> ().text = GameText.treesText;
		textureMenu.transform.Find ("HillsTexture/Label").gameObject.GetComponent<Text> ().text = GameText.distantText;
		textureMenu.transform.Find ("TreeDensity/Label").gameObject.GetComponent<Text> ().text = GameText.densityText;
		textureMenu.transform.Find ("TreeDistance/Label").gameObject.GetComponent<Text> ().text = GameText.distanceText;

		presetsMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;
		presetsMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.presetsHeadText;
		presetsMenu.transform.Find ("UsePresetsToggle/Label").gameObject.GetComponent<Text> ().text = GameText.usePresetsText;

		languageMenu.transform.Find ("BackToOptions/Text").gameObject.GetComponent<Text> ().text = GameText.confirmChangesText;
		languageMenu.transform.Find ("UploadButton/Text").gameObject.GetComponent<Text> ().text = GameText.uploadText;
		languageMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.languageHeadText;
		languageMenu.transform.Find ("Notice1").gameObject.GetComponent<Text> ().text = GameText.notice1Text;
		languageMenu.transform.Find ("Notice2").gameObject.GetComponent<Text> ().text = GameText.notice2Text;

		spriteMenu.transform.Find ("BackToOptions/Text").gameObject.GetComponent<Text> ().text = GameText.confirmChangesText;
		spriteMenu.transform.Find ("UploadButton/Text").gameObject.GetComponent<Text> ().text = GameText.uploadText;
		spriteMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.spriteHeadText;
		spriteMenu.transform.Find ("Notice2").gameObject.GetComponent<Text> ().text = GameText.spriteNoticeText;

		suppliesMenu.transform.Find ("Text").gameObject.GetComponent<Text> ().text = GameText.selectionBoxText;
		suppliesMenu.transform.Find ("ConfirmAndExit/Text").gameObject.GetComponent<Text> ().text = GameText.confirmExitText;

		// Caches the upload buttons that the set...UploadButton methods toggle; they remain null
		// until this line has run.
		spriteUploadButton = spriteMenu.transform.Find ("UploadButton").gameObject;
		languageUploadButton = languageMenu.transform.Find ("UploadButton").gameObject;
	}
}
