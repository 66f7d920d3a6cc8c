/*
 * Fills one mine row with a one-based label and a per-second amount, split into a number text and
 * an optional suffix text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MineStatItem : MonoBehaviour {
    [SerializeField]
    private Text mineIndexText;
    [SerializeField]
    private Text mineEarnedAmounText;
    [SerializeField]
    private Text mineEarnedAmounSuffixText;

    public void Initialize(int id, double amount)
    {
        // id is zero-based: id 0 is shown as "Mine #1".
        mineIndexText.text = "Mine #" + (id + 1);
        mineEarnedAmounText.text = NumberUtils.GetNumberString(amount, false, true);
        // An empty suffix result hides the suffix text, and the number is then shown on its own.
        if (NumberUtils.GetNumberString(amount, true, false) == string.Empty)
        {
            mineEarnedAmounSuffixText.gameObject.SetActive(false);
        }
        else
        {
            mineEarnedAmounSuffixText.gameObject.SetActive(true);
            mineEarnedAmounSuffixText.text = NumberUtils.GetNumberString(amount, true, false);
        }
        // The "/s" goes on whichever text is shown last: on the suffix when there is one,
        // otherwise on the number itself.
        if (string.IsNullOrEmpty(mineEarnedAmounSuffixText.text))
        {
            mineEarnedAmounSuffixText.gameObject.SetActive(false);
            mineEarnedAmounText.text += "/s";
        }
        else
        {
            mineEarnedAmounSuffixText.text += "/s";
        }
    }
}
