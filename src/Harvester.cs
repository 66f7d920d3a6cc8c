/*
 * init creates the drill controller once and reuses it on later calls, loading the harvester set
 * first if it is missing; type 2 plays "drill2". The shadow spans the mesh width at a quarter of
 * that height.
 */
using UnityEngine;

public class Harvester : MonoBehaviour {
	AnimController anim;
	public GameObject shadow;
	public void init (int type = 1) {
		if (AnimManager.instance.harvester == null) AnimManager.instance.Awake2();
		if (anim == null) anim = new AnimController(AnimManager.instance.harvester, GetComponent<MeshFilter>(), 15);
		anim.setAnimation("drill"+type, "loop", 1);
		anim.animate();
		if (shadow != null) shadow.transform.localScale = new Vector3(GetComponent<MeshFilter>().mesh.bounds.size.x, GetComponent<MeshFilter>().mesh.bounds.size.x / 4, 1);
	}

	private void Update() {
		if (anim!=null) anim.animate();
	}
}
