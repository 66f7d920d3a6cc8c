/*
 * Fills the launch pad info tab with current values and upgrade gains, and reports Ok or Upgrade
 * presses to the one handler set by SetLaunchPadTabHandler. Initialize only writes text, bar and
 * button state and keeps none of the values.
 */
using UnityEngine;
using UnityEngine.UI;
using ProgressBar;

public class LaunchPadTabController : MonoBehaviour
{
    public enum Result
    {
        Ok,
        Upgrade
    }

    public delegate void LaunchPadTabHandler(Result result);

    [SerializeField] private GameObject launchPadUpgradePanel;
    [SerializeField] private GameObject launchPadMaxLevelPanel;

    [SerializeField] private Text launchPadLeveText;
    [SerializeField] private ProgressBarBehaviour progressBarAmount;
    [SerializeField] private Text launchPadCoinUpgradeText;

    [SerializeField] private Text launchPadLevelUpgradeCostText;
    [SerializeField] private Text launchLevelUpgradeCostSuffixText;
    [SerializeField] private Button upgradeButton;
    [SerializeField] private Text launchPadUpgradeAmountText;
    [SerializeField] private Text rocketCapacityText;
    [SerializeField] private Text rocketCapacityUpgradeText;

    [SerializeField] private Text TotalTransportText;
    [SerializeField] private Text TotalTransportUpgradeText;
    [SerializeField] private Text rocketLoadPerSecText;
    [SerializeField] private Text rocketLoadPerSecUpgradeText;

    [SerializeField] private Text rocketSpeedText;
    [SerializeField] private Text rocketSpeedUpgradeText;

    [SerializeField] private Button okButton;

    private LaunchPadTabHandler handler;

    public void Initialize(double levelCost, float fillerBarAmount, int bonusCoin, int baseAmount, int upgradeAmount, double rocketCapacity, double rocketCapacityUpgrade,
                           double totalTransport, double totalTransportUpgrade, double rocketLoadPerSec, double rocketLoadPerSecUpgrade, double rocketSpeed, double rocketSpeedUpgrade, bool affordToUpgrade, bool isMaxLevel)
    {
        // The cost is split over a value text and a suffix text; the suffix object is hidden
        // whenever its formatted text is empty.
        launchPadLevelUpgradeCostText.text = NumberUtils.GetNumberString(levelCost, false, true, 1000d);
        launchLevelUpgradeCostSuffixText.text = NumberUtils.GetNumberString(levelCost, true, false, 1000d);
        launchLevelUpgradeCostSuffixText.gameObject.SetActive(launchLevelUpgradeCostSuffixText.text != string.Empty);
        progressBarAmount.SetFillerSizeAsPercentage(fillerBarAmount);
        launchPadCoinUpgradeText.text = "+ " + bonusCoin;
        // baseAmount is shown as the level number; upgradeAmount is shown on its own.
        launchPadLeveText.text = "Level " + baseAmount;
        launchPadUpgradeAmountText.text = upgradeAmount.ToString();
        rocketCapacityText.text = NumberUtils.GetNumberString(rocketCapacity) + string.Empty;
        // Capacity and load rate show the gain, upgrade minus current: a capacity of 100 with an
        // upgrade of 150 shows a gain of 50. totalTransportUpgrade is shown as passed, not as a
        // difference.
        rocketCapacityUpgradeText.text = "+ " + NumberUtils.GetNumberString(rocketCapacityUpgrade - rocketCapacity);
        TotalTransportText.text = NumberUtils.GetNumberString(totalTransport) + "/s";
        TotalTransportUpgradeText.text = "+ " + NumberUtils.GetNumberString(totalTransportUpgrade);
        rocketLoadPerSecText.text = NumberUtils.GetNumberString(rocketLoadPerSec) + "/s";
        rocketLoadPerSecUpgradeText.text = "+ " + NumberUtils.GetNumberString(rocketLoadPerSecUpgrade - rocketLoadPerSec);
        // The displayed speed value is rocketWaitTime - 3 * rocketSpeed, and the upgrade text is
        // the change in that value, which reduces to 3 * (rocketSpeed - rocketSpeedUpgrade): speed
        // 2 upgraded to 3 shows -3 whatever rocketWaitTime is.
        rocketSpeedText.text = NumberUtils.GetNumberString(DiggerJConstants.Constants.rocketWaitTime - 3 * rocketSpeed);
        rocketSpeedUpgradeText.text = NumberUtils.GetNumberString(DiggerJConstants.Constants.rocketWaitTime - 3 * rocketSpeedUpgrade - (DiggerJConstants.Constants.rocketWaitTime - 3 * rocketSpeed));
        // The upgrade button is clickable only when the caller says the upgrade is affordable.
        upgradeButton.interactable = affordToUpgrade;
        // At max level the upgrade panel is swapped for the max-level panel, and the coin bonus
        // and all four upgrade-gain texts are hidden.
        if (isMaxLevel)
        {
            SetMineMaxLevelPanelEnable(true);
            launchPadCoinUpgradeText.gameObject.SetActive(false);
            rocketCapacityUpgradeText.gameObject.SetActive(false);
            TotalTransportUpgradeText.gameObject.SetActive(false);
            rocketLoadPerSecUpgradeText.gameObject.SetActive(false);
            rocketSpeedUpgradeText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces any earlier handler; while none is set, SetResult ignores presses.
    /// </summary>
    public void SetLaunchPadTabHandler(LaunchPadTabHandler handler)
    {
        this.handler = handler;
    }

    private void SetMineMaxLevelPanelEnable(bool enable)
    {
        launchPadUpgradePanel.SetActive(!enable);
        launchPadMaxLevelPanel.SetActive(enable);
    }

    private void SetResult(Result result)
    {
        if (handler != null)
            handler(result);
    }

    private void OnOkButtonClicked()
    {
        SetResult(Result.Ok);
    }

    private void OnUpgradeButtonClicked()
    {
        SetResult(Result.Upgrade);
    }

    /// <summary>
    /// Listeners are added once in Awake; they go through SetResult, so a handler set later still
    /// receives presses.
    /// </summary>
    private void Awake()
    {
        okButton.onClick.AddListener(OnOkButtonClicked);
        upgradeButton.onClick.AddListener(OnUpgradeButtonClicked);
    }
}
