/*
 * Hazard pickup: on touch it plays an announcement, spawns an explosion matching its z rotation,
 * then destroys itself.
 */
using UnityEngine;

public class ToxicBarrel : Resource
{
	private GameObject explosion;
	
	public override void Start()
	{
		lockerSpoken = true;		
		explosion = GameObject.Find("Library").GetComponent<Library>().toonBoom02;
		base.Start();
		// Set after base.Start, replacing Awake's .05.
		jointSpeed = .0285f;

	}
	
	public override void collected()
	{
		GameObject.Find("GameManager").GetComponent<GameManager>().announce(library.OoomSFX, true);

		Instantiate(explosion, transform.position, Quaternion.Euler(new Vector3(0, 0, transform.eulerAngles.z)));
		
		base.collected();
	}
	
}
