/*
 * Shows a message with one or two buttons and reports the pressed button through a caller-supplied
 * delegate. Initialize must run before the buttons are used, because it stores the handler and
 * decides whether the second button is shown; the button listeners themselves are wired once in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        OK,
        OK2
    }

    public delegate void AlertPopupHandler(Result result);

    [SerializeField] private Text alertText;
    [SerializeField] private Text okayText;
    [SerializeField] private Text okayText2;

    [SerializeField] private Button okayButton;
    [SerializeField] private Button okayButton2;

    [SerializeField] private GameObject trumpCrying;
    [SerializeField] private GameObject trumpAngry;
    [SerializeField] private GameObject trumpFYou;

    private bool choicePopup;
    private AlertPopupHandler handler;

    public void Initialize(string text, AlertPopupHandler handler, string okText, string okText2 = null, int trumpLevel = 0)
    {
        this.handler = handler;

        alertText.text = text;
        okayText.text = okText;
        okayText2.text = okText2;

        // trumpLevel picks which one of the three portrait objects is shown, for 0, 1 or 2; any
        // other value hides all three.
        trumpAngry.SetActive(trumpLevel == 0);
        trumpCrying.SetActive(trumpLevel == 1);
        trumpFYou.SetActive(trumpLevel == 2);
        AudioManager.instance.PlaySound("UI_TextBubble_Foe_01");

        // A null second label hides the second button; any other value marks the popup as a choice
        // popup.
        if (okText2 == null)
        {
            okayButton2.gameObject.SetActive(false);
        }
        else
            choicePopup = true;
    }

    private void OnOkayButtonClicked()
    {
        setResult(Result.OK);
    }
    
    private void OnOkay2ButtonClicked()
    {
        setResult(Result.OK2);
    }
    

    private void setResult(Result result)
    {
        if (handler != null)
            handler(result);

        // Single-button alerts close themselves after the handler runs; choice popups stay open.
        if (!choicePopup)
            Hide();
    }

    private void Awake()
    {
        okayButton.onClick.AddListener(OnOkayButtonClicked);
        okayButton2.onClick.AddListener(OnOkay2ButtonClicked);
    }
}
