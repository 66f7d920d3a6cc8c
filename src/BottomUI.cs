/*
 * Turns clicks on four navigation buttons into a Result value passed to one registered callback,
 * and controls which of those buttons are shown. Start wires each button's onClick to a private
 * method that reports its Result through SetResult, then applies the first-mine layout. Each
 * layout method first calls MiddleMine, which shows all four buttons, and then hides the ones that
 * do not apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomUI : MonoBehaviour {
    public delegate void BottomUiHandler(Result result);

    public enum Result
    {
        LaunchpadButton,
        ShaftButton,
        NextButton,
        PreviousButton
    }

    [SerializeField] private Button launchpadButton;
    [SerializeField] private Button shaftButton;
    [SerializeField] private Button nextButton;
    [SerializeField] private Button previousButton;

    private BottomUiHandler handler;

    public void SetHandler(BottomUiHandler handler)
    {
        // A later call replaces the earlier callback, so only one listener is kept.
        this.handler = handler;
    }

    /**
    Return answer to GameController.
    **/
    private void SetResult(Result result)
    {
        // Clicks that come before SetHandler is called, or after it is given null, are dropped
        // silently.
        if (handler != null)
        {
            handler(result);
        }
    }

    private void OnLaunchPadButtonClicked()
    {
        SetResult(Result.LaunchpadButton);
    }

    private void OnShaftButtonClicked()
    {
        SetResult(Result.ShaftButton);
    }

    private void OnNextButtonClicked()
    {
        SetResult(Result.NextButton);
    }

    private void OnPreviousButtonClicked()
    {
        SetResult(Result.PreviousButton);
    }

    void Start()
    {
        launchpadButton.onClick.AddListener(OnLaunchPadButtonClicked);
        shaftButton.onClick.AddListener(OnShaftButtonClicked);
        nextButton.onClick.AddListener(OnNextButtonClicked);
        previousButton.onClick.AddListener(OnPreviousButtonClicked);

        FirstMine();
    }

    public void FirstMine()
    {
        // Starts from all four shown, so only next and shaft remain visible.
        MiddleMine();
        previousButton.gameObject.SetActive(false);
        launchpadButton.gameObject.SetActive(false);
    }

    public void HideRightButtons(bool hide)
    {
        shaftButton.gameObject.SetActive(!hide);
        nextButton.gameObject.SetActive(!hide);
    }

    public void LastMine()
    {
        // Starts from all four shown, so only the next button ends up hidden.
        MiddleMine();
        nextButton.gameObject.SetActive(false);
    }

    public void MiddleMine()
    {
        nextButton.gameObject.SetActive(true);
        previousButton.gameObject.SetActive(true);
        shaftButton.gameObject.SetActive(true);
        launchpadButton.gameObject.SetActive(true);
    }
}
