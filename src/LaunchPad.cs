/*
 * A Building subclass for the launch pad. It sets its building values, animates the pad, fences
 * and landing sounds, and starts the flight rocket after a loading delay. The pad's profit lives
 * in the game state's launch-pad data, and the panel label is refreshed after each change.
 * ResetLaunchPadProfit moves at most one rocket's capacity from that pool into the rocket profit.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LaunchPad : Building
{
	public int levelToLoad;
	public bool rocketOnStart;
	private AnimController fenceTop;
	private AnimController fenceBottom;
	public GameObject projectile;
	private GameObject sign;
	[SerializeField]
	private GameObject launchPadProfitPanel;
	[SerializeField]
	private Text launchPadProfitLabel;
	[SerializeField]
	private GameController gameController;
	[SerializeField]
	private List<Button> showPopupButtons;
	/// <summary>
	/// Unused: LaunchPadProfit, the panel and the profit methods use the game state's launch-pad
	/// data.
	/// </summary>
	private double launchPadProfit;
	public double tempLaunchPadProfit;
	private float choppaCountdown;
	private bool playChoppa;
	private LaunchPadData data;

	public double LaunchPadProfit
	{
		get
		{
			return gameController.gameState.launchPadData.launchPadProfit;
		}
	}

	public override void Awake()
	{
		// These values are set ahead of base.Awake, so they are already in place while it runs.
		buildLayer = 2;
		type = 10;
		size = 4;
		isLaunchPad = true;
		base.Awake();
	}

	public void EnableLaunchPadProfitPanel(bool enable)
	{
		launchPadProfitPanel.SetActive(enable);
	}

	public void IncreaseLaunchPadProfit(double profitToAdd)
	{
		gameController.gameState.launchPadData.launchPadProfit += profitToAdd;
		UpdateLaunchPadPanel();
	}

	public void ResetLaunchPadProfit()
	{
		// Example with a capacity of 100: a profit of 250 leaves 150 on the pad and gives 100 to
		// the rocket. A profit of 80, or of exactly 100, falls to the else branch, which gives the
		// whole amount to the rocket and leaves zero on the pad.
		if (gameController.gameState.launchPadData.launchPadProfit - gameController.GetRocketCapacityForNext(1) > 0.0)
		{
			gameController.gameState.launchPadData.launchPadProfit -= gameController.GetRocketCapacityForNext(1);
			gameController.gameState.launchPadData.rocketProfit = gameController.GetRocketCapacityForNext(1);
		}
		else
		{
			gameController.gameState.launchPadData.rocketProfit = gameController.gameState.launchPadData.launchPadProfit;
			gameController.gameState.launchPadData.launchPadProfit = 0.0;
		}
		UpdateLaunchPadPanel();
	}

	public void UpdateLaunchPadPanel()
	{
		launchPadProfitLabel.text = NumberUtils.GetNumberString(gameController.gameState.launchPadData.launchPadProfit, false, false, 1e+06);
	}

	public override void Start()
	{
		filter = buildingBase.GetComponent<MeshFilter>();
		anim = new AnimController(AnimManager.instance.pad, filter, 15);
		anim.setAnimation("still1", "loop", 1);
		anim.animate(-1f);
		AnimController animController = new AnimController(AnimManager.instance.pad, buildingTop.GetComponent<MeshFilter>(), 15);
		animController.setAnimation("backLegs", "loop", 1);
		animController.animate(-1f);
		// A levelToLoad of -1 hides the non-build rocket mesh and starts the two fence animations.
		if (levelToLoad == -1)
		{
			base.transform.Find("Rocket_nonbuild/base").GetComponent<MeshRenderer>().enabled = false;
			fenceTop = new AnimController(AnimManager.instance.fenceTop, base.transform.Find("fenceTop").GetComponent<MeshFilter>(), 15);
			fenceBottom = new AnimController(AnimManager.instance.fenceBottom, base.transform.Find("fenceBottom").GetComponent<MeshFilter>(), 15);
			fenceTop.animate(-1f);
			fenceBottom.animate(-1f);
		}
		base.Start();
	}

	public override void Update()
	{
		if (playChoppa)
		{
			choppaCountdown -= Time.deltaTime;
			// The chopper sound plays once, eight seconds after land, and keeps waiting while
			// manager is not set.
			if (manager && choppaCountdown < 0f)
			{
				manager.audioSource.PlayOneShot(library.getInChopaaSFX);
				playChoppa = false;
			}
		}
		base.Update();
	}

	public void land()
	{
		audioChannel2.clip = library.rocketLand;
		audioChannel2.Play();
		anim.setAnimation("land", "still1", 1);
		choppaCountdown = 8f;
		playChoppa = true;
	}

	public void takeOff(float rocketLoadingTime)
	{
		Sequence sequence = DOTween.Sequence();
		sequence.PrependInterval(rocketLoadingTime).OnComplete(delegate
		{
			audioChannel1.Play();
			// The pad's level is passed to the flight rocket before the enter animation starts.
			base.transform.Find("Rocket_Flight").GetComponent<FlyingRocket>().level = levelToLoad;
			anim.setAnimation("enter", "loop", 1);
			anim.onComplete = finish;
		});
	}

	private void finish()
	{
		// After take off, the pad holds on lastFrame.
		anim.setAnimation("take off", "lastFrame", 1);
	}
}
