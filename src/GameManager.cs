/*
 * Holds level settings, scores kept as anti-cheat ObscuredLong values, an announcer voice queue
 * and a custom mouse cursor. Start must run before announce, clearAnnouncements or Update, because
 * Start creates the queue and takes the second AudioSource as the announcer voice. announce plays
 * a clip at once when the voice is idle and queues it otherwise. Update starts the next queued
 * clip whenever the voice falls quiet. Outside the intro, the system cursor is hidden and replaced
 * by an instantiated cursor object.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	[HideInInspector]
	public static bool gameStarted;
	public int totalDroids;
	public int enemyCount;
	public int goal;
	public bool[] spinnerPrizes;
	public int groundTexture;
	public int trees;
	public int mountains;
	private const int numTextures = 11;
	private const int numSkyTextures = 9;
	public GameObject mouseCursor;
	public float cursorCountDown;
	public Vector3 oldMousePos;
	private Library library;
	private bool cursorInitialised;
	public string levelName;
	public string[] leaderboardNames;
	public int[] leaderboardScores;
	public string objective1;
	public string objective2;
	public int[] rewardIndex;
	public bool isIntro;
	public bool isPreset;
	public AudioSource audioSource;
	private AudioSource announcerVoice;
	private List<AudioClip> announcements;
	public float time = 1000f;

	public ObscuredLong targetScore = 0L;

	public ObscuredLong totalScore = 0L;

	public float startPoint = 90f;

	public int treeDensity = 400;

	public float treeDistance = 1.4f;

	public int backgroundBuildingDensity = 50;

	public ObscuredLong highScore = 0L;

	public static int failedWon;

	public static ObscuredLong scoreAtLevelStart = -1L;

	public bool inputEnabled = true;

	public static bool showHammieWatu;

	public SaveLoad saveload;

	private void Awake()
	{
		saveload = GetComponent<SaveLoad>();
		if (isIntro)
		{
			saveload.LoadGraphicData(true);
		}
	}

	public void clearAnnouncements()
	{
		announcements.Clear();
	}

	public void announce(AudioClip audio, bool allowQueuing = true, bool cancelOthers = false)
	{
		if (cancelOthers)
		{
			clearAnnouncements();
			announcerVoice.Stop();
		}
		if (!announcerVoice.isPlaying)
		{
			announcerVoice.clip = audio;
			announcerVoice.Play();
		}
		else
		{
			// Queuing stops once more than five clips are waiting, so the queue tops out at six
			// and later clips are dropped.
			if (announcements.Count > 5)
			{
				allowQueuing = false;
			}
			if (allowQueuing)
			{
				announcements.Add(audio);
			}
		}
	}

	private void Start()
	{
		announcements = new List<AudioClip>();

		AudioSource[] sources = GetComponents<AudioSource>();
		// The object needs at least two AudioSources in this order: general sounds first,
		// announcer second.
		audioSource = sources[0];
		announcerVoice = sources[1];
		leaderboardNames = new string[3];
		leaderboardScores = new int[3];
		rewardIndex = new int[3];
		oldMousePos = Input.mousePosition;
		if (!isIntro)
		{
			spinnerPrizes = new bool[25];
			for (int i = 0; i < 25; i++)
			{
				spinnerPrizes[i] = true;
			}
			library = GameObject.Find("Library").GetComponent<Library>();
			Cursor.visible = false;
			mouseCursor = Instantiate(library.mouseCursor);
			// The cursor starts far to the side at x 1000. A render queue of 6000 draws it after
			// the usual scene queues.
			mouseCursor.transform.position = new Vector3(1000f, 0f, 0f);
			mouseCursor.GetComponent<Renderer>().material.renderQueue = 6000;
			mouseCursor.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		}
	}

	public void Update()
	{
		if (mouseCursor != null)
		{
			if (saveload.useController)
			{
				// In controller mode the cursor shows for five unscaled seconds after the mouse
				// last moved, so the countdown also runs while the game is paused.
				if (oldMousePos != Input.mousePosition)
				{
					oldMousePos = Input.mousePosition;
					cursorCountDown = 5f;
					mouseCursor.GetComponent<Renderer>().enabled = true;
				}
				else
				{
					cursorCountDown -= Time.unscaledDeltaTime;
					if (cursorCountDown < 0f)
					{
						cursorCountDown = 0f;
						mouseCursor.GetComponent<Renderer>().enabled = false;
					}
				}
			}
		}
		if (announcements.Count > 0 && !announcerVoice.isPlaying)
		{
			// The voice is idle here, so announce plays this clip at once rather than queuing it
			// again.
			announce(announcements[0]);
			announcements.RemoveAt(0);
		}
	}

	public void SetGoalTime(float newTime)
	{
		time = newTime;
	}

	public void SetGoalScore(ObscuredLong newScore)
	{
		targetScore = newScore;
	}

	public void setStartPoint(float getStartPoint)
	{
		startPoint = getStartPoint;
	}
}
