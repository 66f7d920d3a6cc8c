/*
 * Sets underGround once its collider stays in contact with one tagged ground, and nothing here
 * clears it.
 */
using UnityEngine;

public class hook : MonoBehaviour
{
	public bool underGround;

	private void OnCollisionStay2D(Collision2D other)
	{
		if (other.gameObject.tag == "ground")
		{
			underGround = true;
		}
	}
}
