/*
 * Shows the hanger animation set on one mesh, picking a looping clip in Start and advancing it
 * once there and then each frame.
 */
using UnityEngine;

public class HangerBuilding : MonoBehaviour {
	[SerializeField] private MeshFilter baseFilter;
	private AnimController anim;

	void Start () {
		anim = new AnimController (AnimManager.instance.hanger, baseFilter, 15);
		anim.setAnimation ("still", "loop");
		anim.animate (-1);
	}
	
	// Update is called once per frame
	void Update () {
		anim.animate (-1);
	}
}
