/*
 * Reloads the currently loaded scene, by name, when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class LevelRestart : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.tag == "Player") {
			Application.LoadLevel (Application.loadedLevelName);
		}
	}
}
