using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Serializable save data for the player.
/// </summary>
[Serializable]
	public class GameState
	{
    // Which planet is the currently selected
    public string planetConfigJSON;
    public int currentPlanetId;

		public double ppp;  // Profit Per Pulldown

		// Total earned income all time
		public double lifetimeEarnings;

		// Total earned gold all time
		public double lifetimeGold;

		// the last time we watched a video
		public double lastWatched;

		// the content id of the last watched video
		public int vidWatched;

		// how much time was left to collect for watching a tapjoy video
		public double videoBonusTime;

		public double goldPurchased;

		public double goldPurchased420;

		public double totalCash;        // The players Total Cash
	public int totalCoin;			// Number of coins

	/// <summary>
	/// Multipliers default to 1, so a fresh state leaves income unchanged.
	/// </summary>
	public int amountMultiplier = 1;  // multiplier from money amount
	public int cashMultiplier = 1;	// multiplier from money click
	public int idleCashMultiplier = 1;    // multiplier from money idle
	/// <summary>
	/// Fixed sizes of 500 and 250. Upgrade indexes must stay below them.
	/// </summary>
	public bool[] upgrades = new bool[500]; 	// player upgrades
	public bool[] upgradesPuff = new bool[250]; 	// player upgrades

		public bool audio = true;
		public bool audioOn = true;
		public bool sfxOn = true;

		public GameController.TutorialStep tutorialStep;

		// The step before Welcome: the tutorial has not started.
		public const GameController.TutorialStep TUTORIAL_START_GAME = 0;

		public bool simpleUpgrader;

		public bool fastPurchaseUpgrader;

		public int loyalty;

		public int incomeMultiplier = 1; // income from puff multiplier 
		public double profitMultiplier = 1.0;  // profit of reseting the game multiplier

		public double numResets;

		public double videoBonusTimeLeft;  

		public double lastWatchedVideoTime; 

		public double videoBonusTimeLeft420;

		public bool facebookBonus;

		public bool fbConnected;

		public int videoWatched;

		public bool unlockTutorialShown;

		public bool upInSmokeTutorialShown;

		public double stopTime;

		public bool trackFacebookOff;

		public LaunchPadData launchPadData = new LaunchPadData();

		public double GOSUnlockTimeLeft;

		public double bongTimerCurrentTime;

		public bool bongTimerCooldown;

		public bool purchasedBefore;

		public bool synchedPlayfab;



	public GameState ()
	{
		GOSUnlockTimeLeft = 0.0;
	}

	/// <summary>
	/// Builds a name-to-text map from the public fields of the runtime type, converting each
	/// value with ToString (a null as empty). Adding the same name twice would throw.
	/// </summary>
	public Dictionary<string, string> TurnToDict()
	{
		Dictionary<string, string> gameState = new Dictionary<string, string>();
		var t = this.GetType();
		var properties = t.GetFields();
		foreach(var p in properties)
		{
			UnityEngine.Debug.Log(p.Name);
			gameState.Add(p.Name, Convert.ToString(p.GetValue(this)));
		}
		foreach(var nameProperty in gameState.Keys)
		{
			UnityEngine.Debug.Log("nameProperty "+nameProperty+" value: "+gameState[nameProperty]);
		}
		return gameState;
	}
}
