/*
 * Switches the hook between "hook" mode and any other mode, swapping its material and scale only
 * on the frame the mode changes. While hooking, it carries a caught Resource to its own position.
 */
using UnityEngine;

public class hookCheck : MonoBehaviour
{
	public Material[] textures;
	public Resource resource;
	public string mode = "hook";
	public string oldMode = "hook";

	private void Start()
	{
	}

	private void Update()
	{
		if (mode == "hook")
		{
			if (resource)
			{
				resource.transform.position = base.transform.position;
			}
			if (oldMode != mode)
			{
				// textures needs two entries: index 0 for hook mode and index 1 for any other
				// mode.
				GetComponent<MeshRenderer>().sharedMaterial = textures[0];
				base.transform.localScale = new Vector3(0.2415f, 0.322f, 1f);
				oldMode = mode;
			}
		}
		else if (oldMode != mode)
		{
			GetComponent<MeshRenderer>().sharedMaterial = textures[1];
			base.transform.localScale = new Vector3(0.322f, 0.2415f, 1f);
			oldMode = mode;
		}
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (mode == "hook" && other.gameObject.tag == "resource" && resource == null)
		{
			// The hook takes the first resource it touches, stops the two from colliding and tells
			// the object named player about the grab. dropItem only clears the reference.
			resource = other.gameObject.GetComponent<Resource>();
			Physics2D.IgnoreCollision(resource.GetComponent<Collider2D>(), GetComponent<Collider2D>());
			GameObject.Find("player").GetComponent<player>().hookGrab();
		}
	}

	public void dropItem()
	{
		resource = null;
	}
}
