/*
 * Reports the upgrade and OK buttons of an info popup to one handler. Initilize stores only that
 * handler, so nothing here writes to the serialized text fields. Awake wires both buttons. Upgrade
 * only reports and leaves the popup open, while OK reports and then hides it.
 */
using UnityEngine;
using UnityEngine.UI;


public class OdeeInfoPopup : SimpleAnimatedPopup
{

    public enum Result
    {
        UpgradeButton,
        OkButton
    }

    public delegate void OdeeInfoHandler(Result result);



    [SerializeField] private Text odeeIndexText = null;
    [SerializeField] private Text odeeLeveText = null;
    [SerializeField] private Text odeeCoinUpgradeText = null;
    [SerializeField] private Text odeeLevelUpgradeCostText;
    [SerializeField] private Text odeeLevelUpgradeCostSuffixText = null;
    [SerializeField] private Button upgradeButton = null;

    [SerializeField] private Text loadMaxText = null;
    [SerializeField] private Text loadMaxUpgradeText = null;
    [SerializeField] private Text loadingSpeedText = null;
    [SerializeField] private Text loadingSpeedUpgradeText = null;
    [SerializeField] private Text odeeSpeedText = null;
    [SerializeField] private Text odeeSpeedUpgradeText = null;

    [SerializeField] private Button okButton = null;

    private OdeeInfoHandler odeeInfoHandler = null;

    private void SetResult(Result result)
    {
        if (odeeInfoHandler != null)
        {
            odeeInfoHandler(result);
        }
    }

    /// <summary>
    /// Replaces the stored handler on every call, including with null, in which case clicks are
    /// dropped.
    /// </summary>
    public void Initilize(OdeeInfoHandler odeeInfoHandler)
    {
        this.odeeInfoHandler = odeeInfoHandler;
    }

    private void OnUpgradeButtonClicked()
    {
        SetResult(Result.UpgradeButton);
    }
    /// <summary>
    /// The handler sees OkButton before Hide is called.
    /// </summary>
    private void OnOkButtonClicked()
    {

        SetResult(Result.OkButton);
        Hide();
    }

    private void Awake()
    {
        upgradeButton.onClick.AddListener(OnUpgradeButtonClicked);
        okButton.onClick.AddListener(OnOkButtonClicked);
    }
}
