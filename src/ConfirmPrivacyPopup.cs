/*
 * Consent popup that reports Terms, Privacy or Agree presses to the single handler stored by
 * Initialize.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmPrivacyPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        Terms,
        Privacy,
        Agree
    }

    public delegate void ConfirmPrivacyHandler(Result result);

    [SerializeField] private Button termsButton;
    [SerializeField] private Button privacyButton;
    [SerializeField] private Button agreeButton;

    private ConfirmPrivacyHandler confirmPrivacyHandler;

    public void Initialize(ConfirmPrivacyHandler confirmPrivacyHandler)
    {
        this.confirmPrivacyHandler = confirmPrivacyHandler;
    }

    private void SetResult(Result result)
    {
        if (confirmPrivacyHandler != null)
            confirmPrivacyHandler(result);
    }

    /// <summary>
    /// Terms and Privacy only report the press, so the popup stays open and can be pressed again.
    /// </summary>
    private void OnTermsButtonClicked()
    {
        SetResult(Result.Terms);
    }

    private void OnPrivacyButtonClicked()
    {
        SetResult(Result.Privacy);
    }

    /// <summary>
    /// Agree is the only button that closes the popup, and it reports before hiding, so the handler
    /// runs while the popup is still shown.
    /// </summary>
    private void OnAgreeButtonClicked()
    {
        SetResult(Result.Agree);
        Hide();
    }

    private void Awake()
    {
        agreeButton.onClick.AddListener(OnAgreeButtonClicked);
        privacyButton.onClick.AddListener(OnPrivacyButtonClicked);
        termsButton.onClick.AddListener(OnTermsButtonClicked);
    }
}
