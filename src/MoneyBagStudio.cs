/*
 * While the A key is held, each frame spawns a money confetti effect just behind this object on z,
 * picks its animation from value thresholds, and makes the player pose.
 */
using UnityEngine;

public class MoneyBagStudio : MonoBehaviour {

    public int value;
    Library library;
    public float topArc = 28;

    // Use this for initialization
    void Start () {

        library = GameObject.Find("Library").GetComponent<Library>();

    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.A)) {
            var particle = GameObject.Instantiate(library.moneyConfetti);

            particle.transform.position = transform.position - new Vector3(0, 0, 0.1f);

            string anim = "pop1";

            // The checks run in ascending order so the last passing threshold wins; for example,
            // 3,000,000 passes the first two and ends as pop3.
            if (value > 1000000) {
                anim = "pop2";
            }

            if (value > 2500000) {
                anim = "pop3";
            }

            if (value > 5000000) {
                anim = "pop4";
            }

            particle.GetComponent<MoneyConfetti>().setAnimation(anim);

            GameObject.Find("player").GetComponent<player>().pose();
        }

    }
}
