/*
 * Plays the barracks animation set on one mesh: Start creates its controller and picks a looping
 * clip, and Update advances it each frame.
 */
using UnityEngine;

public class BarrackBuilding : MonoBehaviour {
	[SerializeField]private MeshFilter baseFilter;
	private AnimController anim;

	void Start () {
		anim = new AnimController (AnimManager.instance.barracks, baseFilter, 15);
		anim.setAnimation ("still1", "loop");
	}
	
	// Update is called once per frame
	void Update () {
		anim.animate (-1);	
	}
}
