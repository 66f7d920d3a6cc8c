/*
 * Runs the player character's animation state machine and aims its head and arms at the mouse.
 * SetCurrentState and timed coroutines change currentState. Update notices the change against
 * previousState and calls SetAnimation, which stops any running timer and starts the one for the
 * new state, giving idle → idleTired → idle cycles and jump → idle. After Spine applies the
 * animation each frame, MouseLook adds rotations to three bones.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System.Collections;

public class TrumpChar : MonoBehaviour {

	public enum PlayerStates{ idle, idleTired, jump, run, edgeIdle, celebration };
	PlayerStates currentState, previousState;

	public float walkSpeed = 2;
	public float jumpHeight = 10;
	float jumpSpeed;
	float originJumpSpeed;
	public float landingSpeedReduce = 2;
	public float landingSpeedReduceTime = 4;
	float landingTimeSpeed = 1;

	public SkeletonAnimation animation;
	Vector2 previousVelocity = Vector2.zero;
	Vector2 velocity = Vector2.zero;

	Rigidbody2D currentInteractiveObject;
	Quaternion flippedRotation = Quaternion.Euler(0f, 180f, 0f);

	Rigidbody2D body;
	float bodyGravity = 1;

	Bone leftShoulder;
	Bone rightShoulder;
	Bone neck;

	bool jumping = false;

	// Use this for initialization
	void Start () {
		animation = this.GetComponent<SkeletonAnimation> ();
		body = this.GetComponent<Rigidbody2D> ();
		bodyGravity = body.gravityScale;

		neck = animation.skeleton.FindBone("neck");
		leftShoulder = animation.skeleton.FindBone ("arm_upper_far");
		rightShoulder = animation.skeleton.FindBone ("arm_upper_near");

		// UpdateLocal fires after the animation pose is applied, so MouseLook's rotations add on
		// top of that pose rather than being overwritten by it.
		animation.UpdateLocal += HandleUpdateLocal;
		SetAnimation ();
	}

	void HandleUpdateLocal (ISkeletonAnimation skeletonRenderer) {
		this.MouseLook ();
	}

	// Update is called once per frame
	void Update () {
		if (currentState != previousState) {
			SetAnimation ();
		}

		// velocity.x is cleared after being applied, so horizontal motion lasts only for the frame
		// in which it was set; velocity.y is kept.
		body.velocity = velocity;
		previousVelocity = velocity;

		velocity.x = 0;
		previousState = currentState;
	}

	void MouseLook() {
		Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
		Vector3 mouseOnScreen = Camera.main.ScreenToWorldPoint (mousePos);
		// A mouse left of the character is mirrored to the right side, which keeps the angle
		// between −90 and 90 degrees.
		if (mouseOnScreen.x < this.transform.position.x) {
			mouseOnScreen.x += (transform.position.x - mouseOnScreen.x) * 2;
		}
		mouseOnScreen = mouseOnScreen - this.transform.position;
		float angle = Mathf.Atan2 (mouseOnScreen.y, mouseOnScreen.x) * Mathf.Rad2Deg;
		float shoulderAngle = angle;
		// Worked case: a mouse offset of (1, 1) gives 45°, halved to 22.5 and clamped to 20. The
		// neck gains 20, the far upper arm 20 + 45 = 65 and the near upper arm 20.
		angle *= .5f;
		if (angle > 20) {
			angle = 20f;
		}
		if (angle < -15) {
			angle = -15f;
		}
		neck.Rotation += angle;
		leftShoulder.Rotation += angle + shoulderAngle;
		rightShoulder.Rotation += angle;
	}

	void SetAnimation() {

		if(jumping){
			return;
		}
		// A new state cancels the previous state's timer.
		StopAllCoroutines ();

		switch (currentState) {
		case PlayerStates.idle:
			animation.state.SetAnimation (0, "idle", true);
			StartCoroutine (IdleTired ());
			break;
		case PlayerStates.jump:
			animation.state.SetAnimation (0, "jump", false);
			StartCoroutine (JumpFrames ());
			break;
		case PlayerStates.idleTired:
			animation.state.SetAnimation (0, "idleTired", true);
			StartCoroutine (IdleRegular ());
			break;
		case PlayerStates.run:
			animation.state.SetAnimation(0, "run", true);
			break;
		}
	}
		
    IEnumerator JumpFrames() {
		// additional seconds for jump loader frame
		yield return new WaitForSeconds (1);
		currentState = PlayerStates.idle;
	}

	IEnumerator IdleTired() {
		yield return new WaitForSeconds (UnityEngine.Random.Range (3f, 15f));
		currentState = PlayerStates.idleTired;
	}

	IEnumerator Run() {
		yield return new WaitForSeconds (UnityEngine.Random.Range (3f, 15f));
		currentState = PlayerStates.idle;
	}
		
	IEnumerator IdleRegular() {
		yield return new WaitForSeconds (UnityEngine.Random.Range (2f, 7f));
		currentState = PlayerStates.idle;
	}

	public void SetCurrentState(PlayerStates state) {
		currentState = state;
	}
}
