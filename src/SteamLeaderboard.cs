using UnityEngine;
using Steamworks;
using CodeStage.AntiCheat.ObscuredTypes;

public class SteamLeaderboard : MonoBehaviour {
	private SteamLeaderboard_t m_currentLeaderboard;
	private CGameID m_GameID;
	private int m_nLeaderboardEntries;
	private LeaderboardEntry_t[] m_leaderboardEntries;
	private CallResult<LeaderboardFindResult_t> LeaderboardFindResult;
	private CallResult<LeaderboardScoresDownloaded_t> LeaderboardScoresDownloaded;
	private CallResult<LeaderboardScoreUploaded_t> LeaderboardScoreUploaded;
	/// <summary>
	/// Kept per instance, like the handle, so FindLeaderboard is sent at most once per instance. If
	/// Steam isn't ready, CreateLeaderboard returns before setting this, so a later call can try again.
	/// </summary>
	private bool created=false;

	void Awake () {
		
	}

	void OnEnable () {
		if (!SteamManager.Initialized) { return; }
		m_GameID = new CGameID(SteamUtils.GetAppID());
		
		// These CallResults exist only if Steam was initialized when the component was enabled.
		LeaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnFindLeaderboard);
		LeaderboardScoresDownloaded = CallResult<LeaderboardScoresDownloaded_t>.Create(OnDownloadScore);
		LeaderboardScoreUploaded = CallResult<LeaderboardScoreUploaded_t>.Create(OnUploadScore);
	}

	//Call this first, to get a handle to a leaderboard. This can take a while.
	public void CreateLeaderboard(){
		if(!created){
			if (!SteamManager.Initialized) { return; }
			// A zero handle makes DownloadScores refuse until OnFindLeaderboard stores the real
			// one.
			m_currentLeaderboard.m_SteamLeaderboard=0;
			SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard("iLikeMoneyLeaderboard");
			LeaderboardFindResult.Set(hSteamAPICall);
			created=true;
		}
	}

	void OnFindLeaderboard(LeaderboardFindResult_t pCallback, bool bIOFailure) {
		if(!SteamManager.Initialized) { return; }
		if(pCallback.m_bLeaderboardFound == 0) {
			Debug.Log("Leaderboard could not be found\n");
			return;
		}
		// If the board isn't found, the handle stays 0.
		m_currentLeaderboard = pCallback.m_hSteamLeaderboard;
	}

	//Uploads a given score, keeping the best one. Need to Find a Leaderboard.
	public bool UploadScore(ObscuredLong score){
		if (!SteamManager.Initialized) { return false; }
		// Refuses until the find has completed. Steam scores are 32-bit ints, so longs outside int
		// range wrap in this cast.
		if(m_currentLeaderboard.m_SteamLeaderboard==0){
			return false;
		}
		SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_currentLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, (int)score, null, 0);
		LeaderboardScoreUploaded.Set(hSteamAPICall);
		return true;
	}

	void OnUploadScore(LeaderboardScoreUploaded_t pCallback, bool bIOFailure) {
		if(pCallback.m_bSuccess == 0) {
			Debug.Log("Score could not be uploaded to Steam\n");
		}else{
			Debug.Log("Score uploaded successfully");
		}
	}

	//Requests the entries ranked around the current user
	public bool DownloadScores(){
		if (!SteamManager.Initialized) { return false; }
		if(m_currentLeaderboard.m_SteamLeaderboard==0){
			return false;
		}
		// The range -4 to 0 asks for the four entries ranked above the user plus the user's own.
		SteamAPICall_t hSteamAPICall = SteamUserStats.DownloadLeaderboardEntries(m_currentLeaderboard, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -4, 0);
		LeaderboardScoresDownloaded.Set(hSteamAPICall);
		return true;
	}

	void OnDownloadScore(LeaderboardScoresDownloaded_t pCallback, bool bIOFailure) {
		if(pCallback.m_cEntryCount==0){
			return;
		}
		// At most 10 entries are copied. An empty result returns early, so the previous entries
		// are kept.
		m_nLeaderboardEntries = Mathf.Min(pCallback.m_cEntryCount, 10);
		m_leaderboardEntries = new LeaderboardEntry_t[m_nLeaderboardEntries];
		for(int i = 0; i < m_nLeaderboardEntries; i++) {
			SteamUserStats.GetDownloadedLeaderboardEntry(pCallback.m_hSteamLeaderboardEntries, i, out m_leaderboardEntries[i], null, 0);
		}
	}

	//retuns scores after calling DownloadScores. Scores are ranked in descending order, meaning, eaach score is greater
	//than the element after it.
	public LeaderboardEntry_t[] getScores(){
		// The download is asynchronous, so this returns the last completed result. That is null
		// before any download has finished.
		DownloadScores();
		return m_leaderboardEntries;
	}

	void Update () {
		if (!SteamManager.Initialized) { return; }
		// Dispatches completed Steam calls to the CallResult handlers.
		SteamAPI.RunCallbacks();
	}
}
