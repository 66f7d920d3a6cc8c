/*
 * Callers set the handler, then call Initilize for a planet that can still grow or
 * InitializeMaxLevel for one at its last multiplier. Both go through Show, which turns on exactly
 * one of the two panels. The buttons only forward a Result, leaving navigation and payment to the
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The blow-up page of one planet: its picture, name, income multiplier before and after and the
/// cost; Back and BlowUp report through the handler. A planet at its last multiplier shows the
/// max-level panel instead.
/// </summary>
public class PlanetBlowUpDetails : MonoBehaviour
{
    public enum Result
    {
        Back,
        BlowUp
    }

    public delegate void BlowUpDetailsDelegate(Result result);

    [SerializeField] private Image planetImage;
    [SerializeField] private Text planetNameText;
    [SerializeField] private Text multiplierBeforeText;
    [SerializeField] private Text multiplierAfterText;
    [SerializeField] private Text blowUpCostText;
    [SerializeField] private GameObject blowUpPanel;
    [SerializeField] private GameObject maxLevelPanel;
    [SerializeField] private Button blowUpButton;
    [SerializeField] private Button backButton;

    private BlowUpDetailsDelegate handler;

    public void SetHandler(BlowUpDetailsDelegate handler)
    {
        this.handler = handler;
    }

    public void Initilize(Sprite planetSprite, string planetName, int incomeMultiplierBefore, int incomeMultiplierAfter, double blowUpCost, bool affordToBlowUp)
    {
        // Show gets the after multiplier with maxLevel false, then the upgrade-only fields are
        // filled; for example, before 2 and after 4 show x2 and x4.
        Show(planetSprite, planetName, incomeMultiplierAfter, false);
        multiplierBeforeText.text = "x" + incomeMultiplierBefore;
        blowUpCostText.text = NumberUtils.GetNumberString(blowUpCost);
        // When the cost can't be paid, the button is disabled rather than hidden, so the cost
        // stays visible and Back still works.
        blowUpButton.interactable = affordToBlowUp;
    }

    public void InitializeMaxLevel(Sprite planetSprite, string planetName, int incomeMultiplierAfter)
    {
        // The before text, the cost and the button's interactable state keep whatever earlier
        // calls set, because only Show runs here.
        Show(planetSprite, planetName, incomeMultiplierAfter, true);
    }

    private void Show(Sprite planetSprite, string planetName, int incomeMultiplierAfter, bool maxLevel)
    {
        planetImage.sprite = planetSprite;
        planetNameText.text = planetName;
        multiplierAfterText.text = "x" + incomeMultiplierAfter;
        blowUpPanel.SetActive(!maxLevel);
        maxLevelPanel.SetActive(maxLevel);
    }

    private void SetResult(Result result)
    {
        if (handler != null)
        {
            handler(result);
        }
    }

    /// <summary>
    /// Each lambda forwards a fixed Result, and since SetResult checks the handler, clicks before
    /// SetHandler are ignored.
    /// </summary>
    private void Awake()
    {
        backButton.onClick.AddListener(() => SetResult(Result.Back));
        blowUpButton.onClick.AddListener(() => SetResult(Result.BlowUp));
    }
}
