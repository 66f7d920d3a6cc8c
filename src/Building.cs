/*
 * Base behaviour for placed structures. Start builds per-building effects (fire and smoke, a click
 * quad, a separate collider child) and picks up the audio sources. Update drops a placed building
 * toward its goal distance from the origin with damped bounces, plays impact sounds, keeps that
 * collider aligned with the camera and advances anim. Subclasses create anim before calling base
 * Start, because Update animates it every frame.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class Building : Unit
{
	public static int totalAIBuildings = 0;

	public int type;
	public float buildingAngle;
	public float heightOffset;

	public bool isGofu = false;
	public bool isPowerStation = false;
	public bool isLaunchPad = false;
	public bool isRocket = false;
	public bool isWall = false;
	public bool isStartPoint = false;

	public const int POUND = 4;
	public const int RUST = 5;
	public const int SUPERHERO = 8;
	public const int GOFU = 9;
	public const int LAUNCHPAD = 10;
	public const int WALL = 11;
	public const int POWERPLANT = 13;

	public int size = 2;
	protected float topPosition = 1.0f;

	protected AudioSource audioChannel1;
	protected AudioSource audioChannel2;
	AudioSource fireChannel;
	GameObject rocketCollider = null;
	protected ParticleSystem fire = null;
	protected ParticleSystem smoke = null;

	Renderer myRenderer;

	bool shownKrunch = false;

	public GameObject buildingBase;
	public GameObject buildingTop;
	public int resourceCost;

	new public MeshFilter filter;
	public float timePlaced = 0.0f;
	public bool placed = false;
	public bool reachedLevel2 = false;
	public Vector2 placedPoint;
	/// <summary>
	/// Distances are measured from the world origin along the direction set by buildingAngle.
	/// </summary>
	float goalDistance = 0.0f;
	float currentDistance = 0.0f;
	public Vector3 goalPosition;
	public Vector2 steps;
	public Vector3 accel;
	float fallAccel = 0.0f;
	bool properlyLanded = false;

	public GameObject quad;

	public override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Click handler wired to quad in Start; it enlarges the quad from the 0.5 scale set there to
	/// full size.
	/// </summary>
	void selectBuilding()
	{
		quad.transform.localScale = new Vector3(1, 1, 1);
	}
	public int id;
	public int buildLayer;
	public override void Start()
	{
		if (!isWall && !isLaunchPad)
		{
			fire = Instantiate(library.toonFire03).GetComponent<ParticleSystem>();
			fire.gameObject.transform.parent = transform;
			fire.gameObject.transform.localPosition = new Vector3(0, 0.1f, 0.07f);
			fire.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, 0));
			smoke = fire.gameObject.transform.Find("Smoke PS").GetComponent<ParticleSystem>();
			fire.emissionRate = 0;
			smoke.emissionRate = 0;
		}

		// Channels are assigned only when there are at least two AudioSources; a third, if
		// present, becomes the fire channel.
		AudioSource[] aS = GetComponents<AudioSource>();
		if (aS.Length >= 2)
		{
			audioChannel1 = aS[0];
			audioChannel2 = aS[1];
			if (aS.Length > 2) fireChannel = aS[2];
		}

		if (!manager) manager = GameObject.Find("GameManager").GetComponent<GameManager>();

		if (manager)
		{
			quad.transform.parent = transform;
			quad.transform.localPosition = new Vector3(0, -1, -0.02f);
			quad.transform.localScale = new Vector3(.5f, .5f, 1.0f);
			quad.transform.localRotation = Quaternion.identity;
			quad.AddComponent<QuadClick>();
			quad.GetComponent<QuadClick>().clickFunction = selectBuilding;
			quad.layer = 5;
		}
		isBuilding = true;

		if (!isLaunchPad && !isWall)
		{
			// The collider moves to this child, copying the building's own box size and offset,
			// and the original box is switched off.
			if (rocketCollider == null)
			{
				rocketCollider = new GameObject();
				rocketCollider.layer = 1;
				rocketCollider.transform.rotation = transform.rotation;
				rocketCollider.transform.parent = transform;
				rocketCollider.AddComponent<BoxCollider2D>();
				rocketCollider.GetComponent<BoxCollider2D>().size = GetComponent<BoxCollider2D>().size;
				rocketCollider.GetComponent<BoxCollider2D>().offset = GetComponent<BoxCollider2D>().offset;
			}
			GetComponent<BoxCollider2D>().enabled = false;
		}

		myRenderer = buildingBase.GetComponent<Renderer>();
		base.Start();
	}

	public virtual void idle()
	{
		anim.setAnimation("still" + 1, "loop", 1);
	}

	public void setTint(GameObject ob, Color col)
	{
		if (ob)
		{
			for (int i = 0; i < ob.GetComponent<Renderer>().materials.Length; i++)
				ob.GetComponent<Renderer>().materials[i].SetColor("_Color", col);
		}
	}

	public virtual void Update()
	{
		if (rocketCollider != null)
		{
			// Keeps the child collider over the building on screen but buildLayer units nearer the
			// camera, so buildings on different layers sit at different depths.
			Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
			rocketCollider.transform.position = Camera.main.ScreenToWorldPoint(screenPoint + new Vector3(0, 0, -buildLayer));
		}

		if (!isWall && !isLaunchPad && fire != null && fire.isPlaying && fireChannel != null)
		{
			fireChannel.mute = Time.timeScale == 0;
		}

		audioChannel1.mute = Time.timeScale == 0;
		audioChannel2.mute = Time.timeScale == 0;

		// Unscaled time is used when paused, so a dropped building still finishes falling.
		float frame = 0;
		if (Time.timeScale > 0) frame = Time.deltaTime;
		else frame = Time.unscaledDeltaTime;

		if (manager && placed && !properlyLanded && !isLaunchPad)
		{
			fallAccel -= frame;
			currentDistance += fallAccel;
			transform.position = new Vector3(Mathf.Cos(buildingAngle) * -currentDistance, Mathf.Sin(buildingAngle) * -currentDistance, transform.position.z);
			if (currentDistance < goalDistance)
			{
				// Bounce: the speed reverses and keeps 40%, and the overshoot is mirrored above
				// the goal at 40%; for example, goal 5 and distance 4.8 give 5 + 0.2 × 0.4 = 5.08.
				fallAccel *= -0.4f;
				currentDistance = goalDistance + (goalDistance - currentDistance) * 0.4f;
				transform.position = new Vector3(Mathf.Cos(buildingAngle) * -currentDistance, Mathf.Sin(buildingAngle) * -currentDistance, transform.position.z);
				if (!shownKrunch)
				{
					shownKrunch = true;
					Instantiate(library.toonKrunch01, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.01f), transform.rotation);
				}

				// Once a bounce ends within 0.01 of the goal, the fall stops and the position
				// snaps to goalPosition.
				if (currentDistance - goalDistance < 0.01f)
				{
					properlyLanded = true;
					transform.position = goalPosition;
				}
				else
				{
					// After the bounce fallAccel is positive, so volume follows rebound speed: 0.1
					// gives 0.6, and anything from about 0.17 up is capped at 1.
					float vol = fallAccel * 6;
					if (vol > 1) vol = 1;
					if (!isWall && !isLaunchPad && audioChannel1 != null)
					{
						// Channel 1 is muted while paused, so the manager's source plays the hit
						// instead, at 40% of that volume.
						if (Time.timeScale == 0) manager.audioSource.PlayOneShot(library.Building_Place_01SFX, vol * 0.4f);
						else audioChannel1.PlayOneShot(library.Building_Place_01SFX, vol);
					}
				}
			}
		}
		anim.animate(-1);
	}

	protected virtual void customTint(Color col)
	{

	}

	public void onScreenSound(AudioClip sfx, int chance = 1, bool announcer = false)
	{
		// Random.Range with ints excludes the upper bound, so a visible building plays the sound
		// on one call in chance; chance 1 plays every time.
		if (myRenderer.isVisible && UnityEngine.Random.Range(0, chance) == 0)
		{
			if (announcer) manager.audioSource.PlayOneShot(sfx);
			else audioChannel1.PlayOneShot(sfx);
		}
	}
}
