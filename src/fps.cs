/*
 * Shows a frame rate on a GUIText by averaging timeScale divided by deltaTime over each interval,
 * half a second by default. The readout is red below 10, yellow below 30 and green otherwise.
 */
using UnityEngine;

public class fps : MonoBehaviour
{
	public float updateInterval = 0.5f;

	private float accum;

	private int frames;

	private float timeleft;

	private void Start()
	{
		if (!GetComponent<GUIText>())
		{
			// Without a GUIText, the component turns itself off.
			base.enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	private void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0.0)
		{
			// Example: 30 frames of 0.0167 s each at timeScale 1 average to about 60.
			float fps = accum / frames;
			GetComponent<GUIText>().text = $"{fps:F2} FPS";
			if (fps < 10f)
			{
				GetComponent<GUIText>().material.color = Color.red;
			}
			else if (fps < 30f)
			{
				GetComponent<GUIText>().material.color = Color.yellow;
			}
			else
			{
				GetComponent<GUIText>().material.color = Color.green;
			}
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
