using UnityEngine;

public class Goal : MonoBehaviour {

	TrumpChar player;
	bool hit = false;
	public Color color;

	// Use this for initialization
	void Start () {
		this.player = GameObject.FindObjectOfType<TrumpChar> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D collider) {
		// hit makes the goal fire only once, using the TrumpChar found in Start.
		if (!this.hit && collider.tag == "Player") {
			this.player.SetCurrentState (TrumpChar.PlayerStates.celebration);
			this.GetComponent<SpriteRenderer>().color = color;
			this.hit = true;
		}
	}
}
