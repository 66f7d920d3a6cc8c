/*
 * Developer cheat popup that shows mine and launch-pad idle cash and reports three actions (add
 * cash, add coin, reset game) to one handler. Initialize fills the two labels and stores the
 * handler, and Awake wires all four buttons. The action buttons only report and leave the popup
 * open. The close button hides it without reporting anything.
 */
using UnityEngine;
using UnityEngine.UI;


public class TestPopup : SimpleAnimatedPopup {

    public enum Result {
        AddCash,
        AddCoin,
        ResetGame
    }

    public delegate void TestPopupHandler(Result result);

   
    [SerializeField] private Button closeButton = null;

    [SerializeField] private Button addTotalCashButton = null;
    [SerializeField] private Button addTotalCoinButton = null;
    [SerializeField] private Button resetButton = null;

    [SerializeField] private Text minesIdleCashText = null;
    [SerializeField] private Text launchPadIdleCashText = null;

    private TestPopupHandler testPopupHandler = null;


    /// <summary>
    /// The handler is replaced on every call. Labels show the values given at this call and are not
    /// refreshed later.
    /// </summary>
    public void Initialize(double minesIdleCash, double launchPadIdleCash, TestPopupHandler testPopupHandler) {

        // The number, then its suffix name (from 1000 up), as the other cash labels show them.
        minesIdleCashText.text = "Mines Idle Cash: " + NumberUtils.GetNumberString(minesIdleCash, false, true, 1000d) + " " + NumberUtils.GetNumberString(minesIdleCash, true, false, 1000d);
        // Same number-then-suffix format as the mines label above, for the launch-pad value.
        launchPadIdleCashText.text = "LaunchPad Idle Cash: " + NumberUtils.GetNumberString(launchPadIdleCash, false, true, 1000d) + " " + NumberUtils.GetNumberString(launchPadIdleCash, true, false, 1000d);
        this.testPopupHandler = testPopupHandler;
    }
        
    /// <summary>
    /// With no handler set, the action buttons do nothing.
    /// </summary>
    private void SetResult(Result result) {
        if (testPopupHandler != null) {
            testPopupHandler(result);
        }
    }
	
	/// <summary>
	/// Close has no Result value and does not notify the handler.
	/// </summary>
	private void OnCloseButtonClicked() {
		Hide();
	}
    private void OnAddTotalCahsButtonClicked()
    {
        SetResult(Result.AddCash);

    }
    private void OnAddTotalCoinCoinButtonClicked()
    {
        SetResult(Result.AddCoin);
    }
    private void OnResetButtonClicked()
    {
        SetResult(Result.ResetGame);
    }
	private void Awake() {
		closeButton.onClick.AddListener(OnCloseButtonClicked);
        addTotalCashButton.onClick.AddListener(OnAddTotalCahsButtonClicked);
        addTotalCoinButton.onClick.AddListener(OnAddTotalCoinCoinButtonClicked);
        resetButton.onClick.AddListener(OnResetButtonClicked);
    }

}
