/*
 * Runs the rocket wait dial: the dial turns over the wait time, the handler is told the wait is
 * over, a light blinks, then the dial snaps back and the next turn starts, in a loop that
 * continues for as long as the tweens run. Initialize sets the first turn's length and starts it;
 * UpdateRotationTime only affects later turns, since rotationTime takes the new value in
 * ResetProgress.
 */
using UnityEngine;
using DG.Tweening;
using DiggerJConstants;

public class LaunchPadTimerController : MonoBehaviour
{
    public enum Result
    {
        ProgressRotationFinish,
    }

    public delegate bool TimerHandler(Result result);

    [SerializeField]
    private Transform progress;

    [SerializeField]
    private Transform light;

    private float rotationTime = DiggerJConstants.Constants.rocketWaitTime;

    private float updatedRotateTime = 50f;

    private int lightAnimationCount;

    private TimerHandler timerHandler;

    public void Initialize(float timeToDecrease)
    {
        rotationTime = DiggerJConstants.Constants.rocketWaitTime - timeToDecrease;
        RotateProgress();
    }

    public void UpdateRotationTime(float timeToDecrease)
    {
        // Later turns are shortened three times as much as the first; with a decrease of 2 the
        // first turn is 2 seconds under the base wait and later ones are 6 under.
        updatedRotateTime = DiggerJConstants.Constants.rocketWaitTime - 3f * timeToDecrease;
    }

    public void SetTimerHandler(TimerHandler timerHandler)
    {
        this.timerHandler = timerHandler;
    }

    private void SetResult(Result result)
    {
        if (timerHandler != null)
        {
            timerHandler(result);
        }
    }

    private void Start()
    {
        lightAnimationCount = 1;
    }

    public void RotateProgress()
    {
        progress
            .DOLocalRotate(new Vector3(progress.localRotation.x, progress.localRotation.y, 18f), rotationTime, RotateMode.Fast)
                .OnComplete(() =>
                {
                    ResetProgress();
                });
    }

    private void ResetProgress()
    {
        rotationTime = updatedRotateTime;
        SetResult(Result.ProgressRotationFinish);
        EnableLight(true);
        // AnimateLight decrements before testing, so a count of 10 gives nine blinks of 0.4
        // seconds each, about 3.6 seconds, before the dial turns again.
        lightAnimationCount = 10;
        AnimateLight();
        progress.DOLocalRotate(new Vector3(progress.localRotation.x, progress.localRotation.y, 180f), 0.01f, RotateMode.Fast);
    }

    private void AnimateLight()
    {
        lightAnimationCount--;
        if (lightAnimationCount > 0)
        {
            Sequence sequence = DOTween.Sequence();
            sequence.Append(light.DOScale(new Vector3(0f, 0f, 0f), 0.2f))
                    .Append(light.DOScale(new Vector3(1f, 1f, 1f), 0.2f))
                    .OnComplete(() =>
                    {
                        AnimateLight();
                    });
        }
        else
        {
            RotateProgress();
            EnableLight(false);
        }
    }

    private void EnableLight(bool enable)
    {
        light.gameObject.SetActive(enable);
    }
}
