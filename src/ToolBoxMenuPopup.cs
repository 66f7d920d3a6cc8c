/*
 * Main tool-box menu: every button and both toggles report a Result to one handler. Awake wires
 * the buttons, and the test button is wired only in a development build. Start subscribes to the
 * audio and sound-effect toggles, then pushes in the on/off states stored by Initialize. Only
 * Close also hides the menu. Every other result leaves it open for the handler to act on.
 */
using UnityEngine;
using UnityEngine.UI;


public class ToolBoxMenuPopup : SimpleAnimatedPopup {

    public enum Result {
        YourStates,
        BlowUp ,
        Help,
        GalaxyMap,
        VideoAd,
        Store,
        Close,
        TestPopup,
        AudioToggledOn,
        AudioToggledOff,
        sfxToggledOn,
        sfxToggledOff
    }

    public delegate void ToolBoxMenuHandler(Result result);

    [SerializeField] private Button yourStatesButton = null;
    [SerializeField] private Button blowupButton = null;
    [SerializeField] private Button helpButton = null;
    [SerializeField] private Button galaxyMapButton = null;
    [SerializeField] private Button closeButton = null;
    [SerializeField] private Button testPopupButton = null;
    [SerializeField] private Button storeButton = null;

    [SerializeField] private AnimatedTextToggle audioOnOffToggle = null;
    [SerializeField] private AnimatedTextToggle m_SFXOnOffToggle = null;

    private ToolBoxMenuHandler handler = null;




    /// <summary>
    /// Stored by Initialize and applied to the toggles only in Start.
    /// </summary>
    private bool audioIsOn;
    private bool sfxIsOn;
    /// <summary>
    /// Must be called before Start runs, or the toggles never receive these states.
    /// </summary>
    public void Initialize(bool audioIsOn, bool sfxIsOn, ToolBoxMenuHandler handler) {
        this.audioIsOn = audioIsOn;
        this.sfxIsOn = sfxIsOn;
        this.handler = handler;

    }

    private void SetResult(Result result) {
        if (handler != null) {
            handler(result);
        }
    }

    /// <summary>
    /// Maps the toggle state to a result: true reports AudioToggledOn, and false reports
    /// AudioToggledOff.
    /// </summary>
    private void AudioSwitchToggle(bool isOn)
    {
        if(isOn)
        {
            SetResult(Result.AudioToggledOn);
        }
        else
        {
            SetResult(Result.AudioToggledOff);
        }
    }

    /// <summary>
    /// Works like AudioSwitchToggle, but reports the sfx results.
    /// </summary>
    private void SFXSwitchToggle(bool isOn)
    {
        if (isOn)
        {
            SetResult(Result.sfxToggledOn);
        }
        else
        {
            SetResult(Result.sfxToggledOff);
        }
    }

    private void OnYourStatesButtonClicked() {
        SetResult(Result.YourStates);
    }

    private void OnBlowUpButtonClicked() {
        SetResult(Result.BlowUp);
    }

    private void OnHelpButtonClicked() {
        SetResult(Result.Help);
    }

    private void OnGalaxyMapButtonClicked() {
		SetResult(Result.GalaxyMap);
	}
	/// <summary>
	/// The handler sees Close before Hide is called.
	/// </summary>
	private void OnCloseButtonClicked() {
        SetResult(Result.Close);
        Hide();
	}

    private void OnTestPopupButtonClicked() {
        SetResult(Result.TestPopup);
    }
    private void OnStoreButtonClicked() {

        SetResult(Result.Store);
    }

    private void Awake() {
		yourStatesButton.onClick.AddListener(OnYourStatesButtonClicked);
		blowupButton.onClick.AddListener(OnBlowUpButtonClicked);
		helpButton.onClick.AddListener(OnHelpButtonClicked);
        closeButton.onClick.AddListener(OnCloseButtonClicked);
        // The test (cheat) button is wired only in a DEVELOPMENT build and hidden otherwise.
        if (!GameController.DEVELOPMENT) {
            testPopupButton.gameObject.SetActive(false);
        }
        else {
            testPopupButton.onClick.AddListener(OnTestPopupButtonClicked);
        }

        galaxyMapButton.onClick.AddListener(OnGalaxyMapButtonClicked);
        storeButton.onClick.AddListener(OnStoreButtonClicked);
	}
    /// <summary>
    /// Subscribing before SetValue means any change event raised by SetValue already reaches the
    /// handler.
    /// </summary>
    private void Start()
    {
        audioOnOffToggle.ToggleValueChangedEvent += AudioSwitchToggle;
        m_SFXOnOffToggle.ToggleValueChangedEvent += SFXSwitchToggle;
        audioOnOffToggle.SetValue(audioIsOn);
        m_SFXOnOffToggle.SetValue(sfxIsOn);
    }



}
