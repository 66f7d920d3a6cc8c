/*
 * Animated sign that rises from y -2 to buildingHeight, waits three seconds, then accelerates back
 * down and destroys itself below -2.
 */
using UnityEngine;
using Rewired;
using DG.Tweening;


public class PushBuzzer : MonoBehaviour
{

		
	
	private AnimController anim;
	float signPos;
	float signAccel;
	bool bouncing;
	float startTime;
	float delay = 3;
	public float buildingHeight;
	bool audioPlayed;

	void Start()
	{
		anim = new AnimController(AnimManager.instance.pushBuzzer, this.GetComponent<MeshFilter>());
		anim.setAnimation("blink", "loop");
		anim.animate(-1);

		signPos = -2;
		signAccel = -.025f;

		this.transform.localPosition = new Vector3(0, signPos, -0.001f);
		bouncing = true;
		
	}

	void FixedUpdate()
	{
		if (bouncing)
		{
			// Closes a tenth of the remaining gap each physics step: from -2 toward 3, it moves to
			// -1.5.
			signPos = signPos + (buildingHeight - signPos)/ 10;
		}
		else if (delay <= 0)
		{
			signAccel = signAccel + .0025f;
		}	
	}

	void Update () 
	{
		anim.animate(-1);
		if (bouncing)
		{
			// The easing never arrives exactly, so it snaps into place once within .006.
			if (signPos > buildingHeight-.006f)
			{
				bouncing = false;
				signAccel = 0;
				signPos = buildingHeight;
				if (!audioPlayed)
				{
					audioPlayed = true;
				}
			}
		}
		else
		{
			delay = delay - Time.deltaTime;

			if (delay <= 0)
			{
				// signAccel grows .0025 each physics step, so the fall speeds up; deltaTime times
				// 60 keeps the step tied to time rather than frame count.
				signPos = signPos - signAccel * Time.deltaTime * 60;

				if (signPos < -2)
				{
					Destroy(this.gameObject);
				}
			}
		}
		
		this.transform.localPosition = new Vector3(0, signPos, -0.001f);
		
	}
}
