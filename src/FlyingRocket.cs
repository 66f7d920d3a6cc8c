/*
 * A flight-stage rocket stays hidden and loops its fly animation until launch shows it and plays
 * its audio, after which Update carries it upward.
 */
using UnityEngine;

public class FlyingRocket : MonoBehaviour
{
	public bool visible;
	public Vector3 pos;
	public AnimController anim;
	public int level;
	private float timer;

	private void Start()
	{
		visible = false;
		base.transform.Find("base").GetComponent<Renderer>().enabled = false;
		anim = new AnimController(AnimManager.instance.rocketLanding, base.transform.Find("base").GetComponent<MeshFilter>(), 15);
		anim.setAnimation("fly", "loop", 1);
		anim.animate(-1f);
	}

	public void launch()
	{
		GetComponent<AudioSource>().Play();
		base.transform.Find("base").GetComponent<Renderer>().enabled = true;
		visible = true;
		timer = 4f;
	}

	private void Update()
	{
		if (visible)
		{
			anim.animate(-1f);
			pos = base.transform.position;
			// The rocket moves 0.2 units along its own up axis per 60 fps frame, which is 12 units
			// per second.
			pos += base.transform.up / 5f * Time.deltaTime * 60f;
			base.transform.position = pos;
		}
	}
}
