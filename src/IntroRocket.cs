/*
 * Drives the intro rocket's flight and the release of the object named "pod". Update moves the
 * rocket along its up axis with a depth drift, fades in the engine sound and runs a five-second
 * timer; below three seconds it switches to the eject animation. FixedUpdate shapes the drift and
 * the pod's acceleration. When the Pod asks to skip, the timer starts at zero and this class never
 * moves the pod.
 */
using UnityEngine;

public class IntroRocket : MonoBehaviour
{
	public bool visible;
	public Vector3 pos;
	public AnimController anim;
	public int level;
	private float timer;
	private float ex = 0.01f;
	private Transform pod;
	private float podPos;
	private float podYpos;
	private float podAccel = 0.1f;
	private float podYAccel = 0.1f;
	private bool skip;
	private float vol;
	private AudioSource engineSFX;
	private bool ejected;
	private float podRotation;

	private void Start()
	{
		visible = true;
		pos = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		vol = 0f;
		engineSFX = GetComponent<AudioSource>();
		anim = new AnimController(AnimManager.instance.rocketLanding, base.transform.Find("base").GetComponent<MeshFilter>(), 15);
		anim.setAnimation("fly", "loop", 1);
		anim.animate(-1f);
		timer = 5f;
		pod = GameObject.Find("pod").transform;
		pod.transform.rotation = Quaternion.Euler(0f, 0f, -15f);
		if (pod.gameObject.GetComponent<Pod>().skip)
		{
			skip = true;
			timer = 0f;
		}
	}

	private void FixedUpdate()
	{
		if (visible)
		{
			if (pos.z < -80f)
			{
				// ex grows by 1.2% per fixed step while z is past -80 and shrinks otherwise, which
				// changes the depth speed that Update adds.
				ex *= 1.012f;
			}
			else
			{
				ex /= 1.012f;
			}
		}
		if (!skip && timer < 2.6f)
		{
			podAccel *= 0.95f;
			if (podAccel < 0.05f)
			{
				podAccel = 0.05f;
			}
			// podYAccel starts at 0.1 and drops 0.003 per fixed step, turning negative after 34
			// steps, so the pod climbs and then sinks. podAccel decays 5% per step down to a floor
			// of 0.05.
			podYAccel -= 0.003f;
		}
	}

	private void Update()
	{
		pos = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		pos += base.transform.up / 5f * Time.deltaTime * 60f;
		pos.z += ex * Time.deltaTime * 60f;
		base.transform.position = pos;
		if (vol < 1f)
		{
			// Volume rises by 0.3 per second and reaches full in about 3.3 seconds.
			vol += Time.deltaTime * 0.3f;
		}
		else
		{
			vol = 1f;
		}
		engineSFX.volume = vol;
		if (visible)
		{
			anim.animate(-1f);
		}
		timer -= Time.deltaTime;
		if (timer < 3f && !ejected)
		{
			ejected = true;
			anim.setAnimation("eject", "flyEmpty", 1);
		}
		if (!skip)
		{
			if (timer < 2.6f)
			{
				pod.GetComponent<Pod>().playEngine();
				podRotation -= Time.deltaTime * 60f;
				podPos -= podAccel * Time.deltaTime * 60f;
				podYpos += podYAccel * Time.deltaTime * 60f;
				// The pod drifts left by podPos and vertically by podYpos away from the rocket
				// while spinning at 60 degrees per second. Until the timer drops below 2.6 it
				// rides along with the rocket.
				pod.transform.position = base.transform.position + new Vector3(0f - podPos, podYpos, 0f);
				pod.transform.rotation = Quaternion.Euler(0f, 0f, podRotation);
			}
			else
			{
				pod.transform.position = base.transform.position;
			}
		}
	}
}
