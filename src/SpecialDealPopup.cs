using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A special offer: Buy reports and the caller buys it; either button closes the popup.
/// </summary>
public class SpecialDealPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        Buy,
        Close
    }

    public delegate void SpecialDealHandler(Result result);

    [SerializeField] private Button buyButton;
    [SerializeField] private Button closeButton;

    private SpecialDealHandler handler;

    public void Initilize(SpecialDealHandler handler)
    {
        this.handler = handler;
    }

    private void SetResult(Result result)
    {
        if (handler != null)
        {
            handler(result);
        }
        Hide();
    }

    private void Awake()
    {
        buyButton.onClick.AddListener(() => SetResult(Result.Buy));
        closeButton.onClick.AddListener(() => SetResult(Result.Close));
    }
}
