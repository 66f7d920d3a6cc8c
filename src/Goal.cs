using UnityEngine;

public class Goal : MonoBehaviour {

	Player player;
	bool hit = false;
	public Color color;

	// Use this for initialization
	void Start () {
		this.player = GameObject.FindObjectOfType<Player> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D collider) {
		// hit makes the goal fire only once, using the Player found in Start.
		if (!this.hit && collider.tag == "Player") {
			this.player.SetCurrentState (Player.PlayerStates.celebration);
			this.GetComponent<SpriteRenderer>().color = color;
			this.hit = true;
		}
	}
}
