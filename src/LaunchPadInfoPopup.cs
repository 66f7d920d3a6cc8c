/*
 * Wraps a LaunchPadTabController in a popup. InitilizeLaunchPad passes all display values to the
 * tab, and the tab's Ok and Upgrade results are translated into this popup's own Result and sent
 * to the caller's handler. The tab handler is registered in Awake, so it is in place before any
 * Initialize call.
 */
using UnityEngine;
using UnityEngine.UI;

public class LaunchPadInfoPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        LaunchPadUpgradeButton,
        OkButton
    }

    public delegate void LaunchPadInfoHandler(Result result);

    [SerializeField] private Text launchPadTabText;
    [SerializeField] private LaunchPadTabController launchPadTab;

    private LaunchPadInfoHandler launchPadInfoHandler;

    private void SetResult(Result result)
    {
        if (launchPadInfoHandler != null)
            launchPadInfoHandler(result);
    }

    public void InitilizeLaunchPad(double levelCost, float fillerBarAmount, int mineBonusCoin, int baseAmount, int upgradeAmount, double rocketCapacity, double rocketCapacityUpgrade,
                                   double totalTransport, double totalTransportUpgrade, double rocketLoadPerSec, double rocketLoadPerSecUpgrade, double rocketSpeed, double rocketSpeedUpgrade, bool affordToupgrade, bool isMaxLevel, LaunchPadInfoHandler launchPadInfoHandler)
    {
        launchPadTab.Initialize(levelCost, fillerBarAmount, mineBonusCoin, baseAmount,
                                upgradeAmount, rocketCapacity, rocketCapacityUpgrade, totalTransport, totalTransportUpgrade, rocketLoadPerSec, rocketLoadPerSecUpgrade, rocketSpeed, rocketSpeedUpgrade, affordToupgrade, isMaxLevel);
        // A null handler leaves any earlier handler in place.
        if (launchPadInfoHandler != null)
            this.launchPadInfoHandler = launchPadInfoHandler;
    }

    private void LaunchPadTabControl(LaunchPadTabController.LaunchPadTabHandler launchPadTabHandler)
    {
        launchPadTab.SetLaunchPadTabHandler(launchPadTabHandler);
    }

    private void LaunchPadTabsController()
    {
        // Ok and Upgrade are the only results handled, and each maps one-to-one onto this popup's
        // Result.
        LaunchPadTabControl(result =>
        {
            switch (result)
            {
                case LaunchPadTabController.Result.Ok:
                    OnOkButtonClicked();
                    break;
                case LaunchPadTabController.Result.Upgrade:
                    OnLaunchPadUpgradeButtonClicked();
                    break;
            }
        });
    }

    /// <summary>
    /// Upgrade reports without hiding, so the popup stays open.
    /// </summary>
    private void OnLaunchPadUpgradeButtonClicked()
    {
        SetResult(Result.LaunchPadUpgradeButton);
    }

    /// <summary>
    /// Ok is the only result that closes the popup, after the handler has run.
    /// </summary>
    private void OnOkButtonClicked()
    {
        SetResult(Result.OkButton);
        Hide();
    }

    private void Awake()
    {
        LaunchPadTabsController();
    }
}
