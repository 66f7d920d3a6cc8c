/*
 * Building with a separate shield mesh, driven by its own controller from the same gofu animation
 * set; the shield's renderer is hidden if Start runs before the building is placed.
 */
using UnityEngine;

public class Gofu : Building {
	public GameObject shield;
	public AnimController shieldAnim;
	public override void Awake () {
		size = 1;
		isGofu = true;
		buildLayer = 2;
		type = GOFU;
		base.Awake();
	}

	public override void Start () {
		if (!placed) {
			shield.GetComponent<Renderer>().enabled = false;
		}
		filter = buildingBase.GetComponent<MeshFilter>();
		anim = new AnimController(AnimManager.instance.gofu, filter, 15);
		anim.setAnimation("still1", "loop", 1);
		anim.animate();

		shieldAnim = new AnimController(AnimManager.instance.gofu, shield.GetComponent<MeshFilter>(), 15);
		shieldAnim.setAnimation("shield", "loop", 1);
		shieldAnim.animate();
		base.Start();


	}
}
