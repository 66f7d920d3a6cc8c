using UnityEngine;
using Steamworks;

//The very basic uses of steam, ask for #of players playing same game, get name of person playing game
public class SteamScript : MonoBehaviour {
	private CallResult<NumberOfCurrentPlayers_t> m_NumberOfCurrentPlayers;
	// Use this for initialization
	void Start () {
	
		if (SteamManager.Initialized) {
			string name = SteamFriends.GetPersonaName();
		}
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable() {
		if(SteamManager.Initialized){
			// Update uses this handle, but it is only created when Steam is initialized.
			m_NumberOfCurrentPlayers = CallResult<NumberOfCurrentPlayers_t>.Create(OnNumberOfCurrentPlayers);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!SteamManager.Initialized) { return; }
		//Just for debug, if press space, we request the number of current players
		if(Input.GetKeyDown(KeyCode.Space)) {
			SteamAPICall_t handle = SteamUserStats.GetNumberOfCurrentPlayers();
			m_NumberOfCurrentPlayers.Set(handle);
			Debug.Log("Called GetNumberOfCurrentPlayers()");
		}
	}

	void OnNumberOfCurrentPlayers(NumberOfCurrentPlayers_t pCallback, bool bIOFailure) {
		// A reply counts only when m_bSuccess is exactly 1 and there was no IO failure.
		if(pCallback.m_bSuccess != 1 || bIOFailure) {
			Debug.Log("There was an error retrieving the NumberOfCurrentPlayers.");
		} else {
			Debug.Log("The number of players playing your game: " + pCallback.m_cPlayers);
		}
	}
}
