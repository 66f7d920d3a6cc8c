/*
 * Drives the launch pad panel: it shows the pad's level, upgrade cost and income multiplier, and
 * fills a progress bar with how far the level has climbed through its current bonus band. Other
 * code pushes state in through SetLaunchPadButtonText and listens on two events, one raised by the
 * popup buttons and one by the upgrade button, both wired in Awake. UpdateFillerBar and
 * SetBonusLevel share the band fields currentUnlockIndex, previousIndex and counter, so
 * SetBonusLevel must place the level in its band before the bar size is worked out.
 */
using DiggerJConstants;
using ProgressBar;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LaunchPadController : MonoBehaviour
{
    public delegate void LaunchPadDelegate();

    [SerializeField]
    private GameObject launchPadUpgradePanel;

    [SerializeField]
    private GameObject launchPadMaxLevelPanel;

    [SerializeField]
    private GameObject launchPadAlert;

    [SerializeField]
    private GameObject launchUpgradeTutorial;

    [SerializeField]
    private GameObject waitForRocketTutorial;

    [SerializeField]
    private Text launchPadUpgradeCostText;

    [SerializeField]
    private Text launchPadUpgradeCostSuffixText;

    [SerializeField]
    private Button upgradeButton;

    [SerializeField]
    private Text amountMultiplierText;

    [SerializeField]
    private ProgressBarBehaviour launchPadAmountBar;

    [SerializeField]
    private List<Button> showPopupButtons;

    [SerializeField]
    private Text launchPadButtonText;

    private ProgressBarBehaviour amountBar;

    private double launchPadProfit;

    public double tempLaunchPadProfit;

    private int launchPadBaseAmount = 0;

    private float launchPadFillerBarAmount = 0;

    private float fillerBarAmount;

    private float launchPadFillerBarMultiplyer = 10f;

    private int counter = 0;

    /// <summary>
    /// Exclusive upper bound of the current bonus band, set by SetBonusLevel; previousIndex holds
    /// the band's lower bound and counter the levels climbed past it.
    /// </summary>
    private int currentUnlockIndex = 10;

    private int previousIndex;

    public event LaunchPadDelegate showLaunchPadPopupEvent;

    public event LaunchPadDelegate onUpgradeLaunchPadEvent;

    public void SetLaunchPadButtonText(int launchPadLevel, int amountMultiplier, double launchPadUpgradeCost, bool enableUpgradeButton)
    {

        // The level is kept so Start, ResetLaunchPadFillerAmount and the popup buttons can redraw
        // the bar later without being given the level again.
        InitLaunchPad(launchPadLevel);
        launchPadFillerBarAmount = UpdateFillerBar(launchPadLevel, launchPadAmountBar, launchPadFillerBarMultiplyer);
        launchPadButtonText.text = "Level " + launchPadLevel;
        launchPadUpgradeCostText.text = NumberUtils.GetNumberString(launchPadUpgradeCost, false, true, 1000d);
        launchPadUpgradeCostSuffixText.text = NumberUtils.GetNumberString(launchPadUpgradeCost, true, false, 1000d);
        upgradeButton.interactable = enableUpgradeButton;
        // A zero multiplier is displayed as x1; the value is not used for anything else.
        if (amountMultiplier == 0)
        {
            amountMultiplier = 1;
        }
        amountMultiplierText.text = "x" + amountMultiplier;
        // At or past the maximum level the upgrade panel is swapped for the max-level panel; below
        // it both panels are left as they are.
        if (launchPadLevel >= DiggerJConstants.Constants.launchPadMaxLevel)
        {
            launchPadUpgradePanel.SetActive(false);
            launchPadMaxLevelPanel.SetActive(true);
        }
    }

    public float LaunchPadFillerBarAmount
    {
        get { return launchPadFillerBarAmount; }
    }

    private void InitLaunchPad(int baseAmount)
    {
        launchPadBaseAmount = baseAmount;
    }

    /// <summary>
    /// Sizes the bar to the share of the current band already climbed and returns that percentage;
    /// the multiplier argument is replaced at once by the band's fill amount, so the value passed
    /// in has no effect. Below level 10 each level is worth 10, so level 4 gives 40 percent; if a
    /// band ran from 25 to 50 with a fill amount of 4, level 30 would give counter 5 and 20
    /// percent.
    /// </summary>
    private float UpdateFillerBar(int amountHas, ProgressBarBehaviour amountBar, float fillerBarMultiplyer)
    {
        fillerBarMultiplyer = SetBonusLevel(amountHas);
        counter = amountHas - previousIndex;
        if (currentUnlockIndex >= 0)
        {
            float amount;
            if (amountHas < 10)
            {
                amount = amountHas * fillerBarMultiplyer;
            }
            else
            {
                amount = counter * fillerBarMultiplyer;
            }
            fillerBarAmount = amount;
            amountBar.SetFillerSizeAsPercentage(amount, false);

            // At maximum level the bar is drawn full, but the value returned is still the computed
            // amount.
            if (amountHas >= DiggerJConstants.Constants.launchPadMaxLevel)
            {
                amountBar.SetFillerSizeAsPercentage(100, false);
                return fillerBarAmount;
            }
            if (amount >= 100)
            {
                fillerBarAmount = 0;
                // counter + previousIndex equals amountHas here, so this branch runs only when the
                // level lies past the band's upper bound; otherwise the bar is emptied.
                if (counter + previousIndex > currentUnlockIndex)
                {
                    fillerBarMultiplyer = SetBonusLevel(amountHas);
                    counter = amountHas - previousIndex;
                    amount = counter * fillerBarMultiplyer;
                    fillerBarAmount = amount;
                    amountBar.SetFillerSizeAsPercentage(amount, false);
                }
                else
                {
                    counter = 0;
                    amountBar.SetFillerSizeAsPercentage(0, false);
                }
                amountBar.OnComplete();
                SetBonusLevel(amountHas);
                return fillerBarAmount;
            }
        }
        // Every call that gets here leaves the band fields at their below-10 values, so the next
        // call depends on SetBonusLevel to set previousIndex again; a level of 10 or more that
        // fits no band then counts from 0.
        counter = 0;
        currentUnlockIndex = 10;
        previousIndex = 0;
        return fillerBarAmount;
    }

    public void ShowLaunchPadUpgradeTutorial(bool show)
    {
        launchUpgradeTutorial.SetActive(show);
    }

    public void ShowLaunchPadAlert(bool show)
    {
        launchPadAlert.SetActive(show);
    }

    public bool ShowingLaunchPadUpgradeTutorial()
    {
        return launchUpgradeTutorial.activeSelf;
    }

    public void ShowWaitForRocketTutorial(bool show)
    {
        waitForRocketTutorial.SetActive(show);
    }

    public bool ShowingWaitForRocket()
    {
        return waitForRocketTutorial.activeSelf;
    }

    /// <summary>
    /// Finds the band holding currentLevel, stores its bounds and returns its per-level fill
    /// amount. Bands are half-open, so a level equal to a band's upper value belongs to the next
    /// band; if several match the last one read wins, and if none match 10 is returned and the
    /// stored bounds stay unchanged.
    /// </summary>
    private float SetBonusLevel(int currentLevel)
    {
        float bonusAmount = 10;
        if (currentLevel < 10)
        {
            currentUnlockIndex = 10;
            return bonusAmount;
        }
        foreach (KeyValuePair<int, int[]> amount in DiggerJConstants.Constants.bonusLevelAmounts)
        {
            if (currentLevel >= amount.Value[0]
                && currentLevel < amount.Value[1])
            {
                currentUnlockIndex = amount.Value[1];
                previousIndex = amount.Value[0];
                bonusAmount = DiggerJConstants.Constants.bonusLevelfillerAmounts[amount.Key];
            }
        }
        return bonusAmount;
    }

    /// <summary>
    /// Places the stored level in its band again and redraws the bar from the amount the last
    /// UpdateFillerBar returned, without recomputing it.
    /// </summary>
    public void ResetLaunchPadFillerAmount()
    {
        SetBonusLevel(launchPadBaseAmount);
        launchPadAmountBar.SetFillerSizeAsPercentage(LaunchPadFillerBarAmount, false);
    }

    private void ShowLaunchPadPopup()
    {
        if (showLaunchPadPopupEvent != null)
        {
            showLaunchPadPopupEvent();
        }
        UpdateFillerBar(launchPadBaseAmount, launchPadAmountBar, launchPadFillerBarMultiplyer);
    }

    private void OnUpgradeButtonClicked()
    {
        if (onUpgradeLaunchPadEvent != null)
        {
            onUpgradeLaunchPadEvent();
        }
    }

    private void Awake()
    {
        showPopupButtons.ForEach(delegate (Button button)
        {
            button.onClick.AddListener(new UnityEngine.Events.UnityAction(ShowLaunchPadPopup));
        });
        upgradeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(OnUpgradeButtonClicked));
    }

    /// <summary>
    /// Draws the bar from the stored level, which stays 0 and gives an empty bar unless
    /// SetLaunchPadButtonText ran first.
    /// </summary>
    private void Start()
    {
        UpdateFillerBar(launchPadBaseAmount, launchPadAmountBar, launchPadFillerBarMultiplyer);
    }
}
