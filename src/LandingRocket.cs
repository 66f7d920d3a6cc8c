/*
 * Animates a rocket that lands on the pad and takes off from it, reporting each finished phase
 * through the handler passed to SetFlyHandler. land tweens it down to the height recorded in
 * Start. takeOff waits out the loading time, plays the enter and take off animations, then parks
 * the rocket at y 10 and reports the flight. A trigger at animation frame 59 launches the
 * Rocket_Flight object under the same parent.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class LandingRocket : MonoBehaviour
{
	public enum Result
	{
		RocketFinishedFlight,
		RocketFinishedLanding
	}

	public delegate void FlyHandler(Result result);

	public bool visible;
	public AnimController anim;
	private Vector3 pos;
	private bool rocketlanded;
	private FlyHandler flyHandler;
	[SerializeField]
	private LaunchPad launchPad;
	private TrumpChar trump;

	public void SetFlyHandler(FlyHandler flyHandler)
	{
		this.flyHandler = flyHandler;
	}

	public bool Rocketlanded
	{
		get
		{
			return rocketlanded;
		}
		set
		{
			rocketlanded = value;
		}
	}

	private void SetResult(Result result)
	{
		if (flyHandler != null)
		{
			flyHandler(result);
		}
	}

	private void Start()
	{
		trump = UnityEngine.Object.FindObjectOfType<TrumpChar>();
		pos = base.transform.localPosition;
		anim = new AnimController(AnimManager.instance.rocketLanding, base.transform.Find("base").GetComponent<MeshFilter>(), 15);
		anim.setAnimation("still1", "loop", 1);
		anim.animate(-1f);
		// Frame 59 hands the flight over to the FlyingRocket sibling.
		anim.addTrigger(59, flyRocket);
	}

	private void Update()
	{
		anim.animate(-1f);
	}

	private void flyRocket()
	{
		base.transform.parent.Find("Rocket_Flight").GetComponent<FlyingRocket>().launch();
	}

	public void land()
	{
		base.transform.Find("base").GetComponent<Renderer>().enabled = true;
		visible = true;
		// Nothing in this class sets rocketlanded back to false.
		rocketlanded = true;
		MovingRocketToLand();
	}

	public void takeOff(float rocketLoadingTime)
	{
		Sequence sequence = DOTween.Sequence();
		sequence.PrependInterval(rocketLoadingTime).OnComplete(delegate
		{
			anim.setAnimation("enter", "loop", 1);
			anim.onComplete = finish;
		});
	}

	private void finish()
	{
		if (trump != null)
		{
			trump.SetCurrentState(TrumpChar.PlayerStates.jump);
		}
		anim.onComplete = null;
		anim.setAnimation("take off", "fly", 1);
		anim.onComplete = delegate
		{
			// Parks the rocket at y 10 above the pad. A later land tweens it from there back down
			// to pos.y over one second.
			base.transform.localPosition = new Vector3(pos.x, 10f, pos.z);
			anim.setAnimation("still1", "loop", 1);
			SetResult(Result.RocketFinishedFlight);
			anim.animate(-1f);
		};
	}

	private void MovingRocketToLand()
	{
		// It comes down to the height it stood at on the pad at the start, and the landing is
		// reported once this 1-second tween ends.
		base.transform.DOLocalMoveY(pos.y, 1f).OnComplete(delegate
		{
			SetResult(Result.RocketFinishedLanding);
		});
	}
}
