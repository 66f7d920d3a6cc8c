/*
 * Animates a wall base with a looping clip and a bolt mesh that has no clip picked here. Both are
 * advanced once in Start and again each frame.
 */
using UnityEngine;

public class WallBuilding : MonoBehaviour {
	[SerializeField]private MeshFilter baseFilter;
	[SerializeField]private MeshFilter boltFilter;
	private AnimController anim;
	private AnimController boltAnim;
	// Use this for initialization
	void Start () {
		anim = new AnimController (AnimManager.instance.wideWall, baseFilter, 15);
		anim.setAnimation ("still1", "loop");
		anim.animate (-1);
		boltAnim = new AnimController (AnimManager.instance.bolt, boltFilter, 15);
		boltAnim.animate (-1);
	}
	
	// Update is called once per frame
	void Update () {
		anim.animate (-1);
		boltAnim.animate (-1);
	}
}
