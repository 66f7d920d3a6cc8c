/*
 * Creates a rust-set animation and picks a looping clip in Start, but has no Update that advances
 * it.
 */
using UnityEngine;

public class RustBuilding : MonoBehaviour {
	[SerializeField]private MeshFilter baseFilter;
	private AnimController anim;
	
	void Start () {
		anim = new AnimController (AnimManager.instance.rust, baseFilter, 15);
		anim.setAnimation ("still", "loop");
	}
}
