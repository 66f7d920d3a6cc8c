/*
 * Initialize fills the version and id labels and keeps the handler, and Awake wires the four
 * buttons once. Rate, Support and Coupon each pass a Result to the handler through SetResult, and
 * only Coupon carries text; these three clicks don't call Hide here, and only Close does.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the game's version and the player's PlayFab id, with rate, support and coupon buttons;
/// the buttons only report, and the caller acts.
/// </summary>
public class HelpPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        Rate,
        Support,
        Coupon
    }

    public delegate void HelpMenuHandler(Result result, string couponTxt);

    [SerializeField] private Text versionText;
    [SerializeField] private Text playFabIdText;
    [SerializeField] private InputField couponInput;

    [SerializeField] private Button rateButton;
    [SerializeField] private Button supportButton;
    [SerializeField] private Button couponButton;
    [SerializeField] private Button closeButton;

    private HelpMenuHandler handler;

    public void Initialize(string version, string pfid, HelpMenuHandler handler)
    {
        versionText.text = "Version " + version;
        playFabIdText.text = "ID: " + pfid;
        this.handler = handler;
    }

    /// <summary>
    /// With no handler, because Initialize wasn't called yet or got null, a click does nothing.
    /// </summary>
    private void SetResult(Result result, string couponTxt)
    {
        if (handler != null)
        {
            handler(result, couponTxt);
        }
    }

    private void OnRateButtonClicked()
    {
        SetResult(Result.Rate, null);
    }

    private void OnSupportButtonClicked()
    {
        SetResult(Result.Support, null);
    }

    private void OnCouponButtonClicked()
    {
        // The field is sent as typed, with no check, so an empty field sends an empty string.
        SetResult(Result.Coupon, couponInput.text);
    }

    /// <summary>
    /// Listeners are added once here, so calling Initialize again only swaps the handler and
    /// doesn't double any click.
    /// </summary>
    private void Awake()
    {
        rateButton.onClick.AddListener(OnRateButtonClicked);
        supportButton.onClick.AddListener(OnSupportButtonClicked);
        couponButton.onClick.AddListener(OnCouponButtonClicked);
        closeButton.onClick.AddListener(Hide);
    }
}
