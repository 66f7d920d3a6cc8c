/*
 * Wall building: isWall makes base Start skip the fire effect and the separate collider. Update
 * replaces the base one and shows the animated bolt only while sparkFor counts down; for example,
 * 0.5 shows it for about half a second.
 */
using UnityEngine;

public class WideWall : Building {
    AnimController boltAnim;
    MeshRenderer bolt;
    float sparkFor = 0;
	public override void Awake () {
		type = WALL;
		isWall = true;
		buildLayer = 1;

		base.Awake();
	}

	public override void Start () {
		anim = new AnimController(AnimManager.instance.wideWall, transform.Find("base").GetComponent<MeshFilter>(), 15);
		anim.setAnimation("still1", "loop", 1);
		anim.animate();

		boltAnim = new AnimController(AnimManager.instance.bolt, transform.Find("bolt").GetComponent<MeshFilter>(), 15);
		boltAnim.animate();
		bolt = transform.Find("bolt").GetComponent<MeshRenderer>();
		bolt.enabled = false;
		base.Start();
	}

	public override void Update () {
        anim.animate();

        if (sparkFor>0) {
            sparkFor-=Time.deltaTime;
            boltAnim.animate();
            bolt.enabled = true;
        } else if (bolt.enabled) {
            bolt.enabled = false;
        }
    }
}
