/*
 * Gives derived popups a scale animation. AnimateIn pops from zero to full scale, and AnimateOut
 * shrinks back to zero. Each returns a DOTween wait instruction that a coroutine can yield on
 * until the tween ends.
 */
using DG.Tweening;
using UnityEngine;

public class SimpleAnimatedPopup : AbstractPopup {

    [SerializeField] private Ease inEase = Ease.Linear;
    [SerializeField] private Ease outEase = Ease.Linear;

    [SerializeField] private float inDuration = 0.2f;
    [SerializeField] private float outDuration = 0.1f;

	public override YieldInstruction AnimateIn() {

        // Scale is forced to zero first, so the pop-in always starts from nothing, even if a
        // previous animation was cut short.
        transform.localScale = Vector3.zero;
        return transform.DOScale(Vector3.one, inDuration).SetEase(inEase).WaitForCompletion();
    }

	public override YieldInstruction AnimateOut() {
        return transform.DOScale(Vector3.zero, outDuration).SetEase(outEase).WaitForCompletion();
    }

}
