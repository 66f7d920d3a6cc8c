using UnityEngine;

public class LockerFlame : MonoBehaviour {
	AnimController anim;
	// Use this for initialization
	void Start () {
		MeshFilter mf = GetComponent<MeshFilter>();
		anim = new AnimController(AnimManager.instance.lockerFlame, mf, 15);
		anim.setAnimation("still", "loop", 1);
		// Keeps the flame moving while the game is paused.
		anim.animateOnPause = true;
		anim.animate();
	}

	// Update is called once per frame
	void Update () {
		anim.animate();
	}
}
