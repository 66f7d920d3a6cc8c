using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A notice from the menu: a title and a text, closed with OK.
/// </summary>
public class MenuAlertPopup : SimpleAnimatedPopup
{
    [SerializeField] private Text titleText;
    [SerializeField] private Text contextText;
    [SerializeField] private Button okButton;

    public void Initialize(string title, string context)
    {
        titleText.text = title;
        contextText.text = context;
    }

    private void Awake()
    {
        okButton.onClick.AddListener(Hide);
    }
}
