/*
 * Grows both ring radii by 15 units per second and rebuilds the mesh every frame, then destroys
 * the object once the outer radius passes 5.
 */
using PrimitivesPro.GameObjects;
using UnityEngine;

public class ClickCircle : MonoBehaviour
{
	Ring myRing;
	void Start()
	{
		myRing = GetComponent<Ring>();
	}

	private void Update()
	{
		if (myRing == null)
			return;

		myRing.radius0 += 0.25f * Time.deltaTime * 60f;
		myRing.radius1 += 0.25f * Time.deltaTime * 60f;
		myRing.GenerateGeometry();

		if (myRing.radius1 > 5)
			Destroy(gameObject);
	}
}
