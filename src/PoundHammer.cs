/*
 * Hit reaction for a Pound hammer. Touching a Player spawns a bonk effect. Touching an Enemy does
 * the same and has a one-in-four announcer line, unless a bonk was spawned in the last 0.3
 * seconds.
 */
using UnityEngine;

public class PoundHammer : MonoBehaviour {
	public Pound myPound;
	float particleTime;
	Library library;
	void Start()
	{
		library = GameObject.Find("Library").GetComponent<Library>();
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag =="Player")
		{
			GameObject par = GameObject.Find("Library").GetComponent<Library>().toonBonk01;
			// The effect is rotated to point away from the origin: a target at (0, 5) gives 90 −
			// 90 = 0 degrees.
			float poundAngle = Mathf.Atan2(other.gameObject.transform.position.y, other.gameObject.transform.position.x) * 180 / Mathf.PI - 90;
			Instantiate(par, other.gameObject.transform.position + new Vector3(0, 0, -0.1f), Quaternion.Euler(new Vector3(0, 0, poundAngle)));
			particleTime = Time.time;
		}

		if ((other.gameObject.tag == "Enemy") && (particleTime < Time.time-0.3f))
		{
			myPound.onScreenSound(library.announcerScroteshotSFX, 4, true);
			GameObject par = library.toonBonk01;
			float poundAngle = Mathf.Atan2(other.gameObject.transform.position.y, other.gameObject.transform.position.x) * 180 / Mathf.PI - 90;
			Instantiate(par, other.gameObject.transform.position + new Vector3(0, 0, -0.1f), Quaternion.Euler(new Vector3(0, 0, poundAngle)));
			particleTime = Time.time;
		}
	}
}
