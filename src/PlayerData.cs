/*
 * Serializable player save state and graphics options. Progress counters and most settings use the
 * anti-cheat Obscured types, which hold values in encrypted form in memory. Keyboard bindings are
 * plain KeyCode values, and controller bindings are strings.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class PlayerData{
	public ObscuredLong previousTotal;
	public ObscuredInt[] UITotals;
	public ObscuredInt[] levelsCleared;
	public ObscuredInt[] rewardsGiven;
	public ObscuredInt[] spinsGiven;
	public ObscuredLong[] previousHigh;
	public ObscuredBool defeated;
	public ObscuredBool customLevelSaved;
	public ObscuredBool customLevelPlayed;
	public ObscuredLong totalCharge;
	/// <summary>
	/// The only setting kept as a plain bool rather than an ObscuredBool.
	/// </summary>
	public bool grayscale;
	public ObscuredBool showSlider;
	public ObscuredBool showSigns;
	public ObscuredFloat musicVolume;
	public ObscuredFloat sfxVolume;
	public ObscuredFloat voiceVolume;
	public ObscuredBool bloodOn;
	public ObscuredBool useController;
	public ObscuredInt language;
	public ObscuredInt spriteSet;
	public KeyCode[] droidKeys;
	public KeyCode upKey;
	public KeyCode downKey;
	public KeyCode leftKey;
	public KeyCode rightKey;
	public KeyCode menuKey;
	public KeyCode launchHook;
	public KeyCode useItem;
	public KeyCode callDroid;
	public KeyCode stratCamKey;
	public KeyCode cancelBuilding;
	public KeyCode cameraSpin;
	public KeyCode spinnerKey;
	/// <summary>
	/// Controller bindings are held as string names, unlike the KeyCode keyboard bindings above.
	/// </summary>
	public string droidbutton1;
	public string droidbutton2;
	public string droidbutton3;
	public string droidbutton4;
	public string droidbutton5;
	public string spinnerButton;
	public string stratCamButton;
	public string hookButton;
	public string flipDroids;
	public string confirmButton;
	public string cancelButton;
	public string cameraButton;
	public ObscuredInt hostSpoken;
}

[Serializable]
public class GraphicsData{
	public ObscuredBool fullscreen;
	public ObscuredInt resolutionMode;
	public ObscuredInt detailLevel;
	public ObscuredBool vSync;
}
