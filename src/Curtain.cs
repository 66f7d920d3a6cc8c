/*
 * Animates a stage curtain made of twelve stacked horizontal layers that Update slides up or down
 * each frame, with a loading sign on the middle layer that fades out. Callers start motion with
 * raiseCurtain, dropCurtain or quickDrop and then poll isRaised and isDown. Update clears
 * isRaising or isFalling itself once the bottom layer reaches its end point. Motion is scaled by
 * the time elapsed this frame, so it keeps its speed while the game is paused. A Resource in
 * droppedItem is frozen when raising completes, and dropItem makes it fall.
 */
using System;
using UnityEngine;

public class Curtain : MonoBehaviour
{
	public bool isRaising;
	public bool isRaised;
	public bool isFalling;
	public bool isDown;
	public bool showLogo;
	private const float curtainSpeed = 0.025f;
	private GameObject layerPrefab;
	private GameObject[] curtainLayers;
	public bool isIntro;
	/// <summary>
	/// Seconds elapsed this frame, taken from deltaTime, or from real time while paused.
	/// </summary>
	private float delayFactor;
	public Resource droppedItem;
	private float timePassed;
	/// <summary>
	/// Alpha of the loading sign on a 0 to 255 scale; 255 means fading has not begun.
	/// </summary>
	private float loadingAlpha = 255f;

	private void Awake()
	{
		layerPrefab = Resources.Load("CurtainLayer") as GameObject;
		curtainLayers = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			// Rest heights are spread evenly from -2.6 at index 0 to 2.6 at index 11, about 0.473
			// apart, and the falling branch of Update clamps each layer back to this same formula.
			float y = -2.6f + 5.2f * i / 11f;
			curtainLayers[i] = UnityEngine.Object.Instantiate(layerPrefab, Vector3.zero, Quaternion.identity);
			// Only layer 6 keeps its loading sign, and an intro curtain hides the sign on every
			// layer.
			if (i != 6 || isIntro)
			{
				curtainLayers[i].transform.Find("Loading").GetComponent<Renderer>().enabled = false;
			}
			curtainLayers[i].transform.SetParent(transform);
			curtainLayers[i].transform.localPosition = new Vector3(0f, y, -0.05f * i);
			curtainLayers[i].transform.localScale = new Vector3(10.65f, 0.805f, 1f);
		}
		timePassed = 0f;
	}

	private void Update()
	{
		// The sign fades at 255 per second, so it is gone in about one second. It stays opaque
		// while the curtain is falling and starts fading only after the fall ends or once a fade
		// is already under way.
		if (!isIntro && (!isFalling || loadingAlpha < 255f) && loadingAlpha > 0f)
		{
			loadingAlpha -= Time.deltaTime * 255f;
			if (loadingAlpha < 0f)
			{
				loadingAlpha = 0f;
			}
			Color32 color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)loadingAlpha);
			curtainLayers[6].transform.Find("Loading").GetComponent<Renderer>().material.color = (Color)color;
		}
		// With the game paused, deltaTime is zero, so real time between frames drives the curtain
		// instead; the first frame of each pause assumes one 60 fps frame.
		if (Time.timeScale == 0f)
		{
			if (timePassed == 0f)
			{
				timePassed = Time.realtimeSinceStartup - 0.01666f;
			}
			delayFactor = Time.realtimeSinceStartup - timePassed;
			timePassed = Time.realtimeSinceStartup;
		}
		else
		{
			delayFactor = Time.deltaTime;
			timePassed = 0f;
		}
		if (isRaising)
		{
			for (int i = 0; i < curtainLayers.Length; i++)
			{
				// At 60 fps this is 0.025 per frame. The bottom layer moves twice as fast. Each
				// higher layer also doubles its speed once the layer below, which has already
				// moved this frame, comes within 0.1 of it, so the layers get pushed up as a
				// bunch.
				float step = curtainSpeed * delayFactor * 60f;
				if (i == 0)
				{
					step *= 2f;
				}
				else
				{
					float belowY = curtainLayers[i - 1].transform.localPosition.y;
					float layerY = curtainLayers[i].transform.localPosition.y;
					if (layerY - belowY < 0.1f)
					{
						step *= 2f;
					}
				}
				float newY = Mathf.Min(4f, curtainLayers[i].transform.localPosition.y + step);
				curtainLayers[i].transform.localPosition = new Vector3(0f, newY, -0.01f * i);
			}
			// Raising finishes when the bottom layer reaches 4, and freeze runs only on the frame
			// when isRaised turns true.
			if (curtainLayers[0].transform.localPosition.y >= 4f)
			{
				if (!isRaised && droppedItem != null)
				{
					droppedItem.freeze();
				}
				isRaised = true;
				isRaising = false;
			}
		}
		if (isFalling)
		{
			for (int j = 0; j < curtainLayers.Length; j++)
			{
				// Falling runs at 0.05 per 60 fps frame. The top layer, and any layer whose gap to
				// the one above reaches 0.4909 (just over the 0.473 rest spacing), drops at half
				// speed. Each layer stops at its rest height.
				float step = 0.05f * delayFactor * 60f;
				if (j == curtainLayers.Length - 1)
				{
					step *= 0.5f;
				}
				else
				{
					float layerY = curtainLayers[j].transform.localPosition.y;
					float aboveY = curtainLayers[j + 1].transform.localPosition.y;
					if (Mathf.Abs(aboveY - layerY) >= 0.4909091f)
					{
						step *= 0.5f;
					}
				}
				float newY = Mathf.Max(-2.6f + 5.2f * j / 11f, curtainLayers[j].transform.localPosition.y - step);
				curtainLayers[j].transform.localPosition = new Vector3(0f, newY, -0.01f * j);
			}
			if (curtainLayers[0].transform.localPosition.y <= -2.6f)
			{
				isDown = true;
				isFalling = false;
			}
		}
	}

	public void dropItem()
	{
		if (droppedItem != null)
		{
			droppedItem.fall();
		}
	}

	public void raiseCurtain()
	{
		isRaising = true;
	}

	public void dropCurtain()
	{
		loadingAlpha = 255f;
		// Shows the sign on layer 6 at full alpha, and Update keeps it opaque until the fall ends.
		curtainLayers[6].transform.Find("Loading").GetComponent<Renderer>().enabled = true;
		Color32 color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)loadingAlpha);
		curtainLayers[6].transform.Find("Loading").GetComponent<Renderer>().material.color = (Color)color;
		isRaised = false;
		isFalling = true;
	}

	public void showCurtain(bool visible)
	{
		for (int i = 0; i < curtainLayers.Length; i++)
		{
			// Only each layer's own renderer is toggled; the loading signs keep their current
			// state.
			curtainLayers[i].GetComponent<Renderer>().enabled = visible;
		}
	}

	public void quickDrop()
	{
		for (int i = 0; i < curtainLayers.Length; i++)
		{
			// Every layer jumps to the raised height of 4, so the fall that follows starts from
			// fully open.
			curtainLayers[i].transform.localPosition = new Vector3(0f, 4f, -0.01f * i);
		}
		dropCurtain();
	}
}
