/*
 * Moves a horizontal strip of mine views left and right with DOTween, distanceToSwipe local units
 * per mine. swipeCount holds the index of the mine in view, and each change is reported through
 * gameController.UpdateSwipeCount. Moves come from buttons (NextMine, PreviousMine), from jumps
 * (SetViewToLaunchPad, SetViewToLastActiveMine) and from mouse swipes found in Update. While a
 * tween runs, animationPlaying blocks new moves until its OnComplete callback clears the flag.
 * Update also snaps the RectTransform back inside the start offsets taken in Awake and the fixed
 * end offsets.
 */
using UnityEngine;
using DG.Tweening;

public class BusinessPanelController : MonoBehaviour
{
    public int SwipeCount
    {
        get
        {
            return swipeCount;
        }
    }

	[SerializeField]
	private GameController gameController;

    private float swipeResistanceX = 50f;
    private float distanceToSwipe = 1400f;
    private Vector3 touchPosition;

    private bool animationPlaying = false;

    private int swipeCount = 0;
    private Vector2 offsetMin;
    private Vector2 offsetMax;
    private Vector2 startPosOffsetMin;
    private Vector2 startPosOffsetMax;
    /// <summary>
    /// The offsets the strip is clamped to when it moves past the last mine.
    /// </summary>
    private Vector2 endPosOffsetMin = new Vector2(-32050, -1020);
    private Vector2 endPosOffsetMax = new Vector2(-35054f, -1250f);
    
    private SwipeDirection Direction { get; set; }

    public void SetViewToLaunchPad()
    {
        if (animationPlaying)
        {
            return;
        }

		if (swipeCount > 0) {
			// The tween time scales with distance, 0.1 s per mine to go back.
			base.gameObject.GetComponent<RectTransform> ().DOLocalMoveX (startPosOffsetMin.x + 49, swipeCount * 0.1f);
			base.gameObject.GetComponent<RectTransform> ().DOLocalMoveX (startPosOffsetMax.x + 52, swipeCount * 0.1f);
		}
        
		ChangeSwipeCount(0);
    }

    public void SetViewToLastActiveMine(int unlockedShaftCount)
    {
        if (animationPlaying)
        {
            return;
        }
        // The argument is replaced by the controller's count plus one, so the value passed in has
        // no effect.
        unlockedShaftCount = gameController.GetUnlockedShaftCount() + 1;

        Debug.Log("Unlocked Shaft "+unlockedShaftCount+ "Swipe Count "+ swipeCount);

        // Example: with 3 shafts unlocked the target index is 3. From index 1 it calls
        // SwipeToLeft(0.3, 2); from index 5 it calls SwipeToRight(0.2, 2); already at index 3,
        // nothing happens.
        if (unlockedShaftCount - 1 == swipeCount)
        {
            return;
        }

        if (unlockedShaftCount > 0)
        {
            if (unlockedShaftCount > swipeCount)
            {
                SwipeToLeft((unlockedShaftCount - swipeCount)*0.1f, unlockedShaftCount- swipeCount-1);
            }
            else
            {
                SwipeToRight((swipeCount - unlockedShaftCount+1) * 0.1f, swipeCount - unlockedShaftCount+1);
            }
           
        }
    }

    private void SetViewToLastMine()
    {
        base.gameObject.GetComponent<RectTransform>().offsetMin = endPosOffsetMin;
        base.gameObject.GetComponent<RectTransform>().offsetMax = endPosOffsetMax;
    }

    private void SwipeToLeft(float animationDuration, int mineCount)
    {
        //if tutorial hasn't finished, don't allow swipes
        if ((int)gameController.gameState.tutorialStep < 7) {
            return;
        }

        Debug.Log ("SWIPE LEFT " + gameController.gameState.tutorialStep);

		// The count changes before the tween starts, so the controller already sees the
		// destination index while the strip is still moving.
		ChangeSwipeCount(mineCount);

		animationPlaying = true;

		// Movement is relative to the current local x, so it relies on animationPlaying to stop a
		// second tween from starting mid-move.
		transform.DOLocalMoveX (transform.localPosition.x - (distanceToSwipe * mineCount), animationDuration).OnComplete (() => {
			animationPlaying = false;
		});
    }

    private void SwipeToRight(float animationDuration, int mineCount)
    {
        ChangeSwipeCount(-mineCount);//we've covered mines already so reduce, show upgraded view instantly so animation works better

		animationPlaying = true;

		transform.DOLocalMoveX (transform.localPosition.x + (distanceToSwipe * mineCount), animationDuration).OnComplete (() => {
			animationPlaying = false;
		});
    }

    private void ChangeSwipeCount(int count)
    {
        // A delta of 0 resets the index to 0 instead of leaving it as it is, which is what
        // SetViewToLaunchPad relies on.
        if (count == 0)
        {
            swipeCount = 0;
        }
        else
        {
            swipeCount += count;
        }
        gameController.UpdateSwipeCount(swipeCount);
    }

    public void NextMine()
    {
        if (animationPlaying)
        {
            return;
        }

        // The last valid index is GetTotalMines() - 1.
        if (swipeCount >= gameController.GetTotalMines() - 1) { //If they are at the end, dont keep swiping
            return;
        }

        SwipeToLeft(0.5f, 1);
    }
    
    public void PreviousMine()
    {
        if (animationPlaying)
        {
            return;
        }

		if (swipeCount == 0) {//If they are at the start, dont keep swiping
			return;
		}

        SwipeToRight(0.5f, 1);
    }

    void Awake()
    {
        // These offsets mark the launch pad position and are used both for clamping and to tell
        // whether the strip is at the start.
        startPosOffsetMin = base.gameObject.GetComponent<RectTransform>().offsetMin;
        startPosOffsetMax = base.gameObject.GetComponent<RectTransform>().offsetMax;
    }

    void Update()
    {
        Direction = SwipeDirection.None;

        // Offsets past the start position are snapped back and the index reset, so the strip can't
        // drift right of the launch pad.
        if (startPosOffsetMin.x < base.gameObject.GetComponent<RectTransform>().offsetMin.x)
        {
            SetViewToLaunchPad();
            base.gameObject.GetComponent<RectTransform>().offsetMin = startPosOffsetMin;
            base.gameObject.GetComponent<RectTransform>().offsetMax = startPosOffsetMax;
        }

        if (endPosOffsetMin.x > base.gameObject.GetComponent<RectTransform>().offsetMin.x)
        {
            SetViewToLastMine();
        }

		if (Input.GetMouseButtonDown(0))
        {
            touchPosition = Input.mousePosition;
        }
		if (Input.GetMouseButtonUp(0))
        {
            // Press minus release: a finger or mouse moving right gives a negative x, which maps
            // to Right, meaning the previous mine. Movements of 50 pixels or less are ignored.
            Vector2 swipeDelta = touchPosition - Input.mousePosition;
            if (Mathf.Abs(swipeDelta.x) > swipeResistanceX)
            {
				Direction = swipeDelta.x < 0 ? SwipeDirection.Right : SwipeDirection.Left;
                if (Direction == SwipeDirection.Right && startPosOffsetMin != base.gameObject.GetComponent<RectTransform>().offsetMin && !animationPlaying)
                {
                    if (swipeCount > 0) {//If they are at the start, dont keep swiping
                        SwipeToRight(0.5f, 1);
                    }
                }
                if (Direction == SwipeDirection.Left && endPosOffsetMin != base.gameObject.GetComponent<RectTransform>().offsetMin && !animationPlaying)
                {
                    if (swipeCount < gameController.GetTotalMines() - 1) //If they are at the end, dont keep swiping
                    {
                        SwipeToLeft(0.5f, 1);
                    }
                }
            }
        }
    }
}
