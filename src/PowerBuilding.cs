/*
 * Animates two meshes from the power set, a looping base clip and a looping back-building clip.
 * Both start in Start, but only the back one advances in Update.
 */
using UnityEngine;

public class PowerBuilding : MonoBehaviour {
	[SerializeField]private MeshFilter baseFilter;
	[SerializeField]private MeshFilter backBuildingFilter;
	private AnimController anim;
	private AnimController backAnim;

	void Start () {
		anim = new AnimController (AnimManager.instance.power, baseFilter, 15);
		anim.setAnimation ("still", "loop");
		anim.animate (-1);
		backAnim = new AnimController (AnimManager.instance.power, backBuildingFilter, 15);
		backAnim.setAnimation ("stillBackBuildings", "loop");
		backAnim.animate (-1);
	}
	
	// Update is called once per frame
	void Update () {
		backAnim.animate (-1);
	}
}
