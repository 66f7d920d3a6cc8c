using UnityEngine;

public class LedgeHang : MonoBehaviour {

	public Transform playerPosition;
	public CameraFollowPlayer mainCamera;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// There is no tag check; a collider without a TrumpChar is ignored. The camera then follows
	/// the ledge, and the player snaps to playerPosition.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
		TrumpChar player = collider.GetComponent<TrumpChar> ();
		if (player == null) {
			return;
		}
		player.SetCurrentState (TrumpChar.PlayerStates.edgeIdle);
		mainCamera.follow = this.transform;
		player.animation.state.SetAnimation (0, "edgeIdle", true);
		player.transform.position = this.playerPosition.position;
	}
}
