/*
 * Runs a tap-to-keep-going timer and its cooldown, sharing state with the game through
 * gameController.gameState. A tap on either button sets tokeTime to a small positive value. Update
 * then adds frame time to it and shows the remaining part of the TOKE_LASTS window on the progress
 * bar. If tokeTime reaches the limit, Update stores the current Unix time and sets the cooldown
 * flag. While that flag is set, the remaining time comes from that timestamp, and the flag clears
 * once cooldownTime has passed. UpdateUI picks which bong object and help text are visible, and
 * the visible bong rocks while no cooldown runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class BongTimerUI : MonoBehaviour {

	public Button startBtn, startBtn2;
	public ProgressBar.ProgressBarBehaviour progressBar;

	public GameController gameController;
	public GameObject bongActive, bongCooldown, bongReady, cooldown, cloud;
	public Text helpText;
	public Text timeLabel;

	/// <summary>
	/// The cooldown length in seconds, counted from the Unix timestamp in gameState rather than
	/// from the stopwatch.
	/// </summary>
	private double cooldownTime = 7200d;//2 hours
	private Stopwatch stopwatch = new Stopwatch();
	private int TOKE_LASTS = 5; //seconds
	public double tokeTime = 0d; //seconds
	private bool wasRunning = false;

	private bool rockingRight = true;


	private float baseSpeed = 100;

	// Use this for initialization
	void Start () {
		startBtn.onClick.AddListener(() => { tokeUp(); });
		startBtn2.onClick.AddListener(() => { tokeUp(); });
	}

	/// <summary>
	/// When the player taps the bong
	/// </summary>
	void tokeUp () {
		// Taps during cooldown do nothing, so the timer can't be restarted early.
		if (gameController.gameState.bongTimerCooldown) {
			return;
		}

		gameController.soundManager.PlayTransition (); 

		// Any positive tokeTime means a toke is running; each tap restarts the window, e.g. 5 -
		// 0.1 = 4.9 s left, which the bar shows as 98%.
		tokeTime = 0.1f;
		UpdateUI ();
	}

	public void UpdateUI() {
		// Setting moneyChanged raises a flag on the controller on every UI refresh.
		gameController.moneyChanged = true;
		bongActive.SetActive (tokeTime > 0 && !gameController.gameState.bongTimerCooldown);
		bongCooldown.SetActive (gameController.gameState.bongTimerCooldown);
		bongReady.SetActive (tokeTime == 0 && !gameController.gameState.bongTimerCooldown);

		Image cloudImage = cloud.GetComponent<Image>();
		if (!gameController.gameState.bongTimerCooldown) {
			cloudImage.color = new Color (1, 1, 1, 1);

			if (tokeTime > 0) {
				helpText.text = "Keep Tapping, Mon!";
			} else {
				helpText.text = "tap to toke!\ntap again before time runs out!";
			}
		} else {
			progressBar.SetFillerSizeAsPercentage (100);

			cloudImage.color = new Color (0.3f, 0.3f, 0.3f, 0.7f);
		}

		cooldown.SetActive (gameController.gameState.bongTimerCooldown);
		helpText.gameObject.SetActive (!gameController.gameState.bongTimerCooldown);
	}

	void Update() {
		double countDownTimeLeft = TOKE_LASTS;

		//update cooldown
		if (gameController.gameState.bongTimerCooldown){
			double elapsed = GameController.UnixTimeNow () - gameController.gameState.bongTimerCurrentTime;

			// Example: with 7199 s elapsed the label shows 7200 - 7199 + 1 = 2 s; the cooldown
			// ends once 7201 s have elapsed.
			countDownTimeLeft = (cooldownTime - elapsed) + 1; //hotfix countown bug

			if (countDownTimeLeft <= 0) {
				countDownTimeLeft = 0;
				gameController.gameState.bongTimerCooldown = false;
				gameController.gameState.bongTimerCurrentTime = 0;
				// Resetting tokeTime to 0 makes UpdateUI show the ready bong again.
				tokeTime = 0;

				UpdateUI ();
			}
		} else { 
			//update toke
			if (tokeTime >= TOKE_LASTS) {
				
				// The timestamp is taken before the flag is set, so the next frame's cooldown
				// branch measures elapsed time from this moment.
				gameController.gameState.bongTimerCurrentTime = GameController.UnixTimeNow ();
				gameController.gameState.bongTimerCooldown = true;
				gameController.soundManager.PlayErrorSound (); 

				UpdateUI ();
			} else if (tokeTime > 0 && !gameController.gameState.bongTimerCooldown) {
				countDownTimeLeft = TOKE_LASTS - tokeTime;

				// The bar shows the time left, so it shrinks as the toke runs, e.g. 2.5 s left of
				// 5 gives 50.
				int percentage = (int)((countDownTimeLeft / TOKE_LASTS) * 100d);
				progressBar.SetFillerSizeAsPercentage (percentage);

				tokeTime += Time.deltaTime;
				countDownTimeLeft++;//hotfix countown bug
			}
		}

		timeLabel.text = "" + NumberUtils.TimeFormat(countDownTimeLeft);

		//rock
		if (!gameController.gameState.bongTimerCooldown) {
			// Only the bong that is currently shown (ready or active) is rotated.
			GameObject bong = bongReady;
			if (tokeTime > 0) {
				bong = bongActive;
			}

			float speed = baseSpeed;

			Quaternion quater = bong.transform.rotation;
			if (rockingRight) {
				// The value checked is the z component of the rotation quaternion, not an angle in
				// degrees; the bong swings at full speed on the side it is heading toward and at
				// 75% speed while crossing the other side.
				if (quater.z > 0) {
					speed = baseSpeed;
				} else {
					speed = baseSpeed * .75f;
				}
			} else {
				if (quater.z < 0) {
					speed = -baseSpeed;
				} else {
					speed = -(baseSpeed * .75f);
				}
			}

			// The direction flips once the quaternion z passes ±0.1, which keeps the swing within
			// a fixed arc.
			if (quater.z >= 0.1) {
				rockingRight = false;
			}
			if (quater.z <= -0.1) {
				rockingRight = true;
			}

			bong.transform.Rotate(0,0,speed * Time.deltaTime);
		}
	}

}
