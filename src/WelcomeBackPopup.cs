/*
 * Popup that shows the planet name, time away and offline earnings, then reports the player's
 * choice through a callback. Initialize fills the texts and stores the handler. The OK button
 * reports CollectEarning and hides the popup. The double button asks AdsController for an ad and
 * sends an analytics event. The ad's result arrives through AdsManager.OnAdHandleResult,
 * subscribed only while the popup is enabled, and only a finished ad reports MultilpyEarning and
 * hides it. Awake finds the AdsController before OnEnable uses it.
 */
using monetization;
using UnityEngine;
using UnityEngine.UI;

public class WelcomeBackPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        MultilpyEarning = 0,
        CollectEarning = 1,
    }

    public delegate void WelcomeBackHandler(Result result);

    [SerializeField] private Text planetNameText;
    [SerializeField] private Text timeAwayText;
    [SerializeField] private Text earningWhileOfflineText;
    [SerializeField] private Text earningWhileOfflineSuffixText;

    [SerializeField] private Button okButton;
    [SerializeField] private Button doubleEarningsButton;

    private WelcomeBackHandler welcomeBackHandler;
    private AdsController _adsController;

    private void SetResult(Result result)
    {
        // Without a handler, from a null argument or no Initialize call, the result is dropped.
        if (welcomeBackHandler != null)
        {
            welcomeBackHandler(result);
        }
    }

    public void Initialize(string planetName, double timePassed, double earnedWhileOffline,
        WelcomeBackHandler welcomeBackHandler)
    {
        this.planetNameText.text = planetName;
        this.timeAwayText.text = NumberUtils.TimeFormat(timePassed, true);
        // The same amount is formatted twice with opposite flag pairs, filling the number text and
        // its separate suffix text.
        this.earningWhileOfflineText.text = NumberUtils.GetNumberString(earnedWhileOffline, false, true, 1000d);
        this.earningWhileOfflineSuffixText.text = NumberUtils.GetNumberString(earnedWhileOffline, true, false, 1000d);
        this.welcomeBackHandler = welcomeBackHandler;
    }

    void AdsHandler(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                SetResult(Result.MultilpyEarning);
                Hide();
                Debug.Log("Video completed - Offer a reward to the player");
                break;
            // Skipped and failed ads only log, so the popup stays open for collecting or retrying.
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("Video was skipped - Do NOT reward the player");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.Log("Video failed to show");
                break;
        }
    }

    private void OnEnable()
    {
        _adsController.AdsManager.OnAdHandleResult += AdsHandler;
    }

    private void OnDisable()
    {
        // Unsubscribing stops a hidden popup from reacting to ads shown elsewhere.
        _adsController.AdsManager.OnAdHandleResult -= AdsHandler;
    }

    private void OnOkButtonClicked()
    {
        SetResult(Result.CollectEarning);
        Hide();
    }

    private void OnDoubleEarningsButtonClicked()
    {
        // No result is reported here; the reward waits for AdsHandler to receive Finished.
        _adsController.ShowAd();
        GameController.Instance.platformUtils.SendEvent("Watch Video Welcome", null, null);
    }


    private void Awake()
    {
        _adsController = FindObjectOfType<AdsController>();
        okButton.onClick.AddListener(OnOkButtonClicked);
        doubleEarningsButton.onClick.AddListener(OnDoubleEarningsButtonClicked);
    }
}
