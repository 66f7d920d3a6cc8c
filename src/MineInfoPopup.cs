/*
 * Shows a mine's stats and what its next upgrade adds, and reports the upgrade and OK buttons to
 * one caller handler. The caller fills every label at once through Initilize, passing each stat as
 * its current value and its post-upgrade value. Only the difference between the two is shown as
 * the bonus. Awake wires both buttons to private click methods, and those funnel into SetResult.
 * The upgrade button leaves the popup open so it can be pressed again, while OK reports and then
 * hides.
 */
using UnityEngine;
using UnityEngine.UI;
using ProgressBar;

public class MineInfoPopup : SimpleAnimatedPopup
{ 
    /// <summary>
    /// Receives the button the player pressed. Initilize stores it, and SetResult invokes it.
    /// </summary>
    public delegate void MineInfoHandler(Result result);

    public enum Result {
        UpgradeButton,
        OkButton
    }

    /// <summary>
    /// The upgrade panel and the max-level panel are toggled as a pair by
    /// SetMineMaxLevelPanelEnable, so exactly one of them is active after that call.
    /// </summary>
    [SerializeField] private GameObject mineUpgradePanel = null;
    [SerializeField] private GameObject mineMaxLevelPanel = null;

    [SerializeField] private Text mineIndexText
        = null;
    [SerializeField] private ProgressBarBehaviour progressBarAmount = null;
    [SerializeField] private Text mineLeveText = null;
    [SerializeField] private Text mineCoinUpgradeText = null;
    [SerializeField] private Text mineLevelUpgradeCostText;
    [SerializeField] private Text mineLevelUpgradeCostSuffixText = null;
    [SerializeField] private Button upgradeButton = null; 

    [SerializeField] private Text mineUpgradeAmountText = null;
    
    [SerializeField] private Text extractPerSecText = null;
    [SerializeField] private Text extractPerSecUpgradeText = null;
    [SerializeField] private Text drillbotCountText = null;
    [SerializeField] private Text drillbotCountUpgradeText = null;
    [SerializeField] private Text drillbotFlySpeedText = null;
    [SerializeField] private Text drillbotFlySpeedUpgradeText = null;
    [SerializeField] private Text drillbotCapacityText = null;
    [SerializeField] private Text drillbotCapacityUpgradeText = null;
    [SerializeField] private Text drillbotExtractPerSecText = null;
    [SerializeField] private Text drillbotExtractPerSecUpgradeText = null;

    [SerializeField] private Button okButton = null;

    /// <summary>
    /// Remains null until Initilize is given a non-null handler. SetResult skips the call while it
    /// is null.
    /// </summary>
    private MineInfoHandler mineInfoHandler = null;

    /// <summary>
    /// Both buttons report through here. A click before any handler is set is dropped silently.
    /// </summary>
    private void SetResult(Result result)
    {
            if (mineInfoHandler != null)
            {
                mineInfoHandler(result);
            }
    }

    /// <summary>
    /// Every "...Upgrade" argument is the value after upgrading, not the increase. For example,
    /// extractPerSec 10 and extractionPerSecUpgrade 15 show 10 with "+ 5". All other labels are
    /// overwritten on each call, but panel visibility only changes when isMaxLevel is true.
    /// </summary>
    public void Initilize(int shaftIndex, float fillerBarAmount, string mineCurrentLevelText, int mineBonusCoin, string upgradeCostText, string upgradeCostSuffixText, int upgradeAmount, double extractPerSec, double extractionPerSecUpgrade, int minersCount, int minersCountUpgrade, double minerWalkSpeed, double minerWalkSpeedUpgrade, double drillBotCapacity, double drillBotCapacityUpgrade, double minerExtractionPerSec, double minerExtractionPerSecUpgrade, bool affordToUpgrade, bool isMaxLevel, MineInfoHandler mineInfoHandler)
    {
        // The shaft index is zero-based but the label is one-based, so shaftIndex 0 reads "Mine
        // #1".
        mineIndexText.text = "Mine #" + (shaftIndex + 1);
        progressBarAmount.SetFillerSizeAsPercentage(fillerBarAmount);
        mineLeveText.text = mineCurrentLevelText;
        mineCoinUpgradeText.text = "+ " + mineBonusCoin;
        mineLevelUpgradeCostText.text = upgradeCostText;
         
        mineUpgradeAmountText.text = "x" + upgradeAmount;
        extractPerSecText.text = NumberUtils.GetNumberString(extractPerSec, false, false);
        extractPerSecUpgradeText.text = "+ " + NumberUtils.GetNumberString(extractionPerSecUpgrade - extractPerSec, false, false); 

        // The current drillbot count is plain integer text, but its increase goes through
        // NumberUtils like the other stats.
        drillbotCountText.text = minersCount.ToString();
        drillbotCountUpgradeText.text = "+ " + NumberUtils.GetNumberString(minersCountUpgrade - minersCount, false, false);

        drillbotFlySpeedText.text = NumberUtils.GetNumberString(minerWalkSpeed, false, false);
        drillbotFlySpeedUpgradeText.text = "+ " + NumberUtils.GetNumberString(minerWalkSpeedUpgrade - minerWalkSpeed, false, false);

        drillbotCapacityText.text = NumberUtils.GetNumberString(drillBotCapacity, false, false);
        drillbotCapacityUpgradeText.text = "+ " + NumberUtils.GetNumberString(drillBotCapacityUpgrade - drillBotCapacity, false, false);

        drillbotExtractPerSecText.text = NumberUtils.GetNumberString(minerExtractionPerSec, false, false);
        drillbotExtractPerSecUpgradeText.text = "+ " + NumberUtils.GetNumberString(minerExtractionPerSecUpgrade - minerExtractionPerSec, false, false);

        // Only an exactly empty string hides the suffix label. Any other value is shown and turns
        // the label back on.
        if(upgradeCostSuffixText == string.Empty)
        {
            mineLevelUpgradeCostSuffixText.gameObject.SetActive(false);
        }
        else
        {
            mineLevelUpgradeCostSuffixText.text = upgradeCostSuffixText;
            mineLevelUpgradeCostSuffixText.gameObject.SetActive(true);

        }

        // In the false case nothing is reset, so panel and upgrade-label visibility stay as a
        // previous call left them.
        if (isMaxLevel)
        {
            SetMineMaxLevelPanelEnable(true);
            mineCoinUpgradeText.gameObject.SetActive(false);
            extractPerSecUpgradeText.gameObject.SetActive(false);
            drillbotCountUpgradeText.gameObject.SetActive(false);
            drillbotFlySpeedUpgradeText.gameObject.SetActive(false);
            drillbotCapacityUpgradeText.gameObject.SetActive(false);
            drillbotExtractPerSecUpgradeText.gameObject.SetActive(false);
        }

        // Affordability alone decides whether the upgrade button is interactable, whatever
        // isMaxLevel is.
        SetUpgradeButtonInteractable(affordToUpgrade);
        


        // A null argument keeps any handler stored by an earlier call instead of clearing it.
        if (mineInfoHandler != null)
        {
            this.mineInfoHandler = mineInfoHandler;
        }
    }
    private void SetMineMaxLevelPanelEnable(bool enable)
    {
        mineUpgradePanel.SetActive(!enable);
        mineMaxLevelPanel.SetActive(enable);
    }
    private void SetUpgradeButtonInteractable(bool enable)
    {

        upgradeButton.interactable = enable;
    }

    private void OnUpgradeButtonClicked()
    {
        SetResult(Result.UpgradeButton);
    }
    /// <summary>
    /// OK reports before it hides, so the handler runs while the popup is still shown.
    /// </summary>
    private void OnOKButtonClicked()
    {

        SetResult(Result.OkButton);
        Hide();
    }

    private void Awake()
    {

        // Sets a fixed fill on the bar before any Initilize call. Initilize then overwrites it
        // with fillerBarAmount.
        progressBarAmount.SetFillerSizeAsPercentage(24);

        upgradeButton.onClick.AddListener(OnUpgradeButtonClicked);
        okButton.onClick.AddListener(OnOKButtonClicked);

    }
}
