using UnityEngine;
using Steamworks;
using CodeStage.AntiCheat.ObscuredTypes;

//this is where we handle achievements
internal class SteamStatsAndAchievements : MonoBehaviour {
	//The variety of achievements we have, and their description
	private enum Achievement : int {
		ACH_COMPLETE_CHALLENGE_1,
		ACH_COMPLETE_CHALLENGE_3,
		ACH_COMPLETE_CHALLENGE_11,
		ACH_COMPLETE_CHALLENGE_15,
		ACH_COMPLETE_CHALLENGE_22,
		ACH_COMPLETE_CHALLENGE_40,
		ACH_COMPLETE_CHALLENGE_50,
		ACH_PLAY_CUSTOM_CHALLENGE,
		ACH_SAVE_CUSTOM_CHALLENGE,
		ACH_UNLOCK_DOC_PEAPOT,
		ACH_UNLOCK_UNLIMITED_INVENTORY,
		ACH_HAVE_5_MADICHIN,
		ACH_HAVE_9_CANNON_MESSES,
		ACH_25_GOLD_SCORES,
		ACH_HAVE_99_SYRINGES,
		ACH_HIGH_SCORE_1000000000,
		ACH_COMPLETE_WITHOUT_DYING
	};
	
	//our basic achievement template
	private class Achievement_t {
		public Achievement m_eAchievementID;
		public string m_strName;
		public string m_strDescription;
		public bool m_bAchieved;

		public Achievement_t(Achievement achievementID, string name, string desc) {
			m_eAchievementID = achievementID;
			m_strName = name;
			m_strDescription = desc;
			m_bAchieved = false;
		}
	}
	
	//Initialize our achievements
	private Achievement_t[] m_Achievements = new Achievement_t[] {
		new Achievement_t( Achievement.ACH_COMPLETE_CHALLENGE_1, "You're A Reader!", "Complete challenge 1"),
		new Achievement_t( Achievement.ACH_COMPLETE_CHALLENGE_3, "I Can Click Stuff!", "Complete challenge 3"),
		new Achievement_t( Achievement.ACH_COMPLETE_CHALLENGE_11, "Droid Boss", "Complete challenge 11"),
		new Achievement_t( Achievement.ACH_COMPLETE_CHALLENGE_15, "Two Way Wutt", "Complete challenge 15"),
		new Achievement_t( Achievement.ACH_COMPLETE_CHALLENGE_22, "On a Roll!", "Complete challenge 22"),
		new Achievement_t( Achievement.ACH_COMPLETE_CHALLENGE_40, "The Last Ten", "Complete challenge 40"),
		new Achievement_t( Achievement.ACH_COMPLETE_CHALLENGE_50, "The O'Face Cup", "Complete challenge 50"),
		new Achievement_t( Achievement.ACH_PLAY_CUSTOM_CHALLENGE, "Part of the Team", "Play a Custom Challenge"),
		new Achievement_t( Achievement.ACH_SAVE_CUSTOM_CHALLENGE, "Creative Genius", "Save a Custom Challenge"),
		new Achievement_t( Achievement.ACH_UNLOCK_DOC_PEAPOT, "Fluid Merchant", "Unlock Doc Peapot"),
		new Achievement_t( Achievement.ACH_UNLOCK_UNLIMITED_INVENTORY, "iLikeStuff", "Unlock Unlimited Inventory Space"),
		new Achievement_t( Achievement.ACH_HAVE_5_MADICHIN, "Ninja Hoarding", "Have in Inventory 5x Madichin"),
		new Achievement_t( Achievement.ACH_HAVE_9_CANNON_MESSES, "Messy B@stard", "Have in Inventory 9x Cannon Mess"),
		new Achievement_t( Achievement.ACH_25_GOLD_SCORES, "uLikeMoney!", "Beat GOLD scores on 25 challenges"),
		new Achievement_t( Achievement.ACH_HAVE_99_SYRINGES, "Vitamin HP Addict!", "Have in Inventory 99x Syringes"),
		new Achievement_t( Achievement.ACH_HIGH_SCORE_1000000000, "A One Percenter", "Submit a high score over $1,000,000,000"),
		new Achievement_t( Achievement.ACH_COMPLETE_WITHOUT_DYING, "High Five Squid Hands", "Complete Challenges 1 to 50 without dying")
	};
	
	// Our GameID
	private CGameID m_GameID;
	
	/// <summary>
	/// Requested means the stats request went out. Valid means Steam's stats have arrived. Store
	/// means StoreStats still has to succeed.
	/// </summary>
	private bool m_bRequestedStats;
	private bool m_bStatsValid;
	private bool m_bStoreStats;

	protected Callback<UserStatsReceived_t> m_UserStatsReceived;
	protected Callback<UserStatsStored_t> m_UserStatsStored;
	protected Callback<UserAchievementStored_t> m_UserAchievementStored;
	private SaveLoad saveLoad;

	void OnEnable() {
		if(!SteamManager.Initialized) { return; }
		
		// Cache the GameID for use in the Callbacks
		m_GameID = new CGameID(SteamUtils.GetAppID());
		
		// Callback, unlike CallResult, receives these for any game, so each handler compares the
		// game ID.
		m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
		m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
		m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);
		
		//reset the stats request flags
		m_bRequestedStats = false;
		m_bStatsValid = false;
		
		//grab save load script
		saveLoad=GameObject.Find("GameManager").GetComponent<SaveLoad>();
	}

	//
	// Update the internal data
	//
	//check for the states of achivements every frame. so we need to make sure we call all of them
	void Update () {
		if(!SteamManager.Initialized) { return; }

		// Looked up again every frame, so a GameManager from a newly loaded scene is picked up.
		saveLoad=GameObject.Find("GameManager").GetComponent<SaveLoad>();
		//this needs to happend to ensure that we have the latest states for achievements
		if(!m_bRequestedStats) {
			// Is Steam Loaded? if no, can't get stats, done
			if(!SteamManager.Initialized) {
				m_bRequestedStats = true;
				return;
			}

			// If yes, request our stats
			bool bSuccess = SteamUserStats.RequestCurrentStats();
			
			// This function should only return false if we weren't logged in, and we already checked that.
			// But handle it being false again anyway, just ask again later.
			m_bRequestedStats = bSuccess;
		}
		
		// No checks run until Steam's stats arrive, so achievements already unlocked on Steam
		// aren't unlocked again.
		if(!m_bStatsValid) {
			return;
		}
		
		//check achievements list to see if state for unlock has been met
		checkAchievements();

		//if we unlock a new achievement, store the steam stats
		if(m_bStoreStats) {
			// already set any achievements in UnlockAchievement
			bool bSuccess = SteamUserStats.StoreStats();
			
			// If this failed, we never sent anything to the server, try
			// again later.
			m_bStoreStats = !bSuccess;
		}
	}

	//
	// Achievement
	//
		
	// Unlocking simple, just set some settings on the achievment and do the store portion
	//unlock said achievement. update the bool and let steam know.
	private void UnlockAchievement(Achievement_t achievement) {
		// Set locally first, so later checks skip this achievement without waiting for Steam.
		achievement.m_bAchieved = true;

		Debug.Log ("unlocked achievement " + achievement.m_strName);

		// mark it down
		SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());

		// Store stats end of frame
		m_bStoreStats = true;
		// The refreshed stats come back through OnUserStatsReceived and overwrite the local flags
		// with Steam's state.
		SteamUserStats.RequestCurrentStats ();
	}
	
	//
	// Handlers for the CallResults
	//
	
	//this function is called after UnlockAchievement(), and it confirms that the achievement has been reached
	private void OnUserStatsReceived(UserStatsReceived_t pCallback) {
		if (!SteamManager.Initialized) { return; }
		if(m_GameID.m_GameID == pCallback.m_nGameID) {
			if(pCallback.m_eResult == EResult.k_EResultOK) {
				m_bStatsValid = true;
				//get acheivement status for each achivement we have in out list
				foreach(var currentAchiements in m_Achievements) {
					// The out parameter writes Steam's state straight into the local flag.
					bool ret = SteamUserStats.GetAchievement(currentAchiements.m_eAchievementID.ToString(), out currentAchiements.m_bAchieved);
					if(ret) {
						currentAchiements.m_strName = SteamUserStats.GetAchievementDisplayAttribute(currentAchiements.m_eAchievementID.ToString(), "name");
						currentAchiements.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(currentAchiements.m_eAchievementID.ToString(), "desc");
					}
					else{
						Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + currentAchiements.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
					}
				}
			} else {
				Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
			}
		}
	}
	
	private void OnUserStatsStored(UserStatsStored_t pCallback) {
		// we may get callbacks for other games' stats arriving, ignore them
		if(m_GameID.m_GameID == pCallback.m_nGameID) {
			if(EResult.k_EResultOK == pCallback.m_eResult) {
				Debug.Log("StoreStats - success");
			} else if(EResult.k_EResultInvalidParam == pCallback.m_eResult) {
				// One or more stats we set broke a constraint. They've been reverted,
				// and we should re-iterate the values now to keep in sync.
				Debug.Log("StoreStats - some failed to validate");
				// Fake up a callback here so that we re-load the values.
				UserStatsReceived_t callback = new UserStatsReceived_t();
				// Handled like a real successful receive, so all achievement states are read from
				// Steam again.
				callback.m_eResult = EResult.k_EResultOK;
				callback.m_nGameID = m_GameID.m_GameID;
				OnUserStatsReceived(callback);
			} else {
				Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
			}
		}
	}
	
	//on enable this callback is set
	//if we end up unlocking an achievement, we'll get a Debug.Log
	private void OnAchievementStored(UserAchievementStored_t pCallback) {
		// we may get callbacks for other games' stats arriving, ignore them
		if(m_GameID.m_GameID == pCallback.m_nGameID) {
			// A max progress of 0 marks a real unlock rather than a progress update.
			if( 0 == pCallback.m_nMaxProgress) {
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
			} else {
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
			}
		}
	}
	
	//this is the function to check if any of our achievements have met their criteria
	private void checkAchievements(){
		ObscuredInt[] items = saveLoad.getConsumableAmount();
		
		foreach(var currentAchiements in m_Achievements) {
			// Only achievements not yet marked achieved are checked.
			if(!currentAchiements.m_bAchieved){
				switch(currentAchiements.m_eAchievementID){
				case Achievement.ACH_PLAY_CUSTOM_CHALLENGE:
					if(saveLoad.customLevelPlayed){
						UnlockAchievement(currentAchiements);
					}
					break;
				case Achievement.ACH_SAVE_CUSTOM_CHALLENGE:
					if(saveLoad.customLevelSaved){
						UnlockAchievement(currentAchiements);
					}
					break;
				case Achievement.ACH_COMPLETE_WITHOUT_DYING:
					if(!saveLoad.defeated && m_Achievements[(int)Achievement.ACH_COMPLETE_CHALLENGE_50].m_bAchieved){
						UnlockAchievement(currentAchiements);
					}
					break;
				}
			}
		}
	}
	
	//called this to restart achievement check in update
	public void callForAchievements(){
		Debug.Log ("call for achievements");
		// The check runs first on the current flags, if Steam's stats have arrived. Clearing the
		// flags then makes Update request fresh stats and skip checks until they arrive.
		// m_bStoreStats forces a StoreStats once they are valid again.
		if(m_bStatsValid) {
			checkAchievements ();
		}
		m_bRequestedStats = false;
		m_bStatsValid = false;
		m_bStoreStats = true;
	}
}
