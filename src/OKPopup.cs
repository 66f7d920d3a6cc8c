/*
 * A one-button alert: Initialize sets the message and button caption, stores the handler and plays
 * a sound, and pressing the button reports OK and then hides the popup.
 */
using PlayFab.Internal;
using UnityEngine;
using UnityEngine.UI;

public class OKPopup : SimpleAnimatedPopup
{

    public enum Result
    {
        OK
    }

    public delegate void OKPopupHandler(Result result);



    [SerializeField] private Text alertText = null;
    [SerializeField] private Text okayText = null;
    [SerializeField] private Button okayButton = null;

    private OKPopupHandler handler = null;

    /// <summary>
    /// The handler is replaced on every call, and null is accepted. The sound plays each time the
    /// popup is initialized.
    /// </summary>
    public void Initialize(string text, OKPopupHandler handler, string okText)
    {
        this.handler = handler;


        alertText.text = text;
        okayText.text = okText;

        AudioManager.instance.PlaySound("UI_TextBubble_Foe_01");
        
    }

    private void OnOkayButtonClicked()
    {
        setResult(Result.OK);
    }

    /// <summary>
    /// Hide runs even when no handler is set, so the popup always closes on OK.
    /// </summary>
    private void setResult(Result result)
    {
        if (handler != null)
        {
            handler(result);
        }

        Hide();
    }

    private void Awake()
    {
        okayButton.onClick.AddListener(OnOkayButtonClicked);
    }
}
