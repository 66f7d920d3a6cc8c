/*
 * Building with two hammer bodies that FixedUpdate keeps easing back to rest angles, plus
 * separately animated hammer and middle-bolt meshes from the pound animation set.
 */
using UnityEngine;

public class Pound : Building {
	public Rigidbody2D leftHammer;
	public Rigidbody2D rightHammer;
	public GameObject leftAsset;
	public GameObject rightAsset;
	public BoxCollider2D leftWeight;
	public BoxCollider2D rightWeight;
	public AnimController left;
	public AnimController right;
	float leftTime = -20;
	float rightTime = -20;

	public override void Awake() {
		size = 2;
		buildLayer = 1;
		topPosition = 3.6f;
		type = POUND;
		base.Awake();
	}

	// Use this for initialization
	public override void Start () {
		filter = buildingBase.GetComponent<MeshFilter>();
		anim = new AnimController(AnimManager.instance.pound, filter, 15);
		anim.setAnimation("still", "loop", 1);
		anim.animate();

		left = new AnimController(AnimManager.instance.pound, leftAsset.GetComponent<MeshFilter>(), 15);
		right = new AnimController(AnimManager.instance.pound, rightAsset.GetComponent<MeshFilter>(), 15);

		left.setAnimation("hammerStill", "loop", 1);
		left.animate();
		right.setAnimation("hammerStill", "loop", 1);
		right.animate();

		AnimController middleBolt = new AnimController(AnimManager.instance.pound, transform.Find("Middle").GetComponent<MeshFilter>(), 15);
		middleBolt.setAnimation("bolt", "lastFrame", 1);
		middleBolt.animate();

		base.Start();
	}

	/// <summary>
	/// The hammer meshes are separate objects, so they need the tint applied here as well.
	/// </summary>
	protected override void customTint(Color col) {
		setTint(leftAsset, col);
		setTint(rightAsset, col);
		base.customTint(col);
	}

	// Update is called once per frame
	public override void Update () {
		base.Update();
	}

	void FixedUpdate()
	{
		// Linear velocity is cleared every physics step, so the bodies carry no linear motion from
		// one step to the next.
		rightHammer.velocity = Vector2.zero;
		leftHammer.velocity = Vector2.zero;

		// Each step closes one eighth of the gap to the rest angle: z = 10 gives 10 + (26 − 10) /
		// 8 = 12. 334 is −26 in the 0–360 range that Unity reports.
		float newRight = rightHammer.transform.localEulerAngles.z + ((26 - rightHammer.transform.localEulerAngles.z) / 8);
		float newLeft = leftHammer.transform.localEulerAngles.z + ((334 - leftHammer.transform.localEulerAngles.z) / 8);

		rightHammer.transform.localEulerAngles = new Vector3(0, 0, newRight);
		leftHammer.transform.localEulerAngles = new Vector3(0, 0, newLeft);
	}
	/// <summary>
	/// base.idle sets "still1", which is then overwritten with "still"; the hammers snap straight
	/// to their rest angles.
	/// </summary>
	public override void idle()
	{
		base.idle();
		anim.setAnimation("still", "loop", 1);
		rightHammer.transform.localEulerAngles = new Vector3(0, 0, 26);
		leftHammer.transform.localEulerAngles = new Vector3(0, 0, -26);
	}
}
