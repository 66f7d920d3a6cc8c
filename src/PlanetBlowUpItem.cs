/*
 * Drives one row of the planet blow-up list: Initialize fills the texts and image, stores the cost
 * and multiplier figures for other code to read through the properties, and shows or hides the
 * blow-up button by planet state. A tap on the planet itself goes out through the static
 * OnPlanetClickedEvent, shared by every row. A tap on the blow-up button goes only to the handler
 * given to this row through SetHandler. Start wires both buttons, and itemContent works as an open
 * flag that DisableItemContent clears.
 */
using UnityEngine.UI;
using UnityEngine;
using DiggerJConstants;


public class PlanetBlowUpItem : MonoBehaviour
{
    public delegate void BlowUpItemHandler(int result);

    public static event BlowUpItemHandler OnPlanetClickedEvent;

    [SerializeField]
    GameObject itemContent;

    [SerializeField]
    Image lockedImage;

    [SerializeField]
    Image buttonStateImage;

    [SerializeField]
    Image planetImage;

    [SerializeField]
    Text planetNameText;

    [SerializeField]
    Text idleCashText;

    [SerializeField]
    Text incomeMultiplierText;

    [SerializeField]
    Button blowUpButton;

    [SerializeField]
    Button planetButton;

    int planetId;

    double blowUpCost;
    int incomeMultiplierBefore;
    int incomeMultiplierAfter;

    bool affordToBlowUp;
    bool blowedUpMax;

    PlanetInfo.PlanetState planetState;
    BlowUpItemHandler blowUpItemHandler;

    /// <summary>
    /// Sent through OnPlanetClickedEvent in place of a planet id when a planet that is not unlocked
    /// is tapped, so listeners can tell the two cases apart.
    /// </summary>
    int lockedPlanetClickedResult = -1;

    public int PlanetId { get => planetId; }
    public string PlanetNameText { get => planetNameText.text; }
    public Image PlanetImage { get => planetImage; }
    public Text IdleCashText { get => idleCashText; }

    public double BlowUpCost { get => blowUpCost; }
    public int IncomeMultiplierBefore { get => incomeMultiplierBefore; }
    public int IncomeMultiplierAfter { get => incomeMultiplierAfter; }
    public bool AffordToBlowUp { get => affordToBlowUp; }
    public bool BlowedUpMax { get => blowedUpMax; }

    public void Initialize(int planetId, PlanetInfo.PlanetState planetState, Sprite planetImage, string planetName, double idleCashText, double blowUpCost, int incomeMultiplierBefore, int incomeMultiplierAfter, bool affordToBlowUp, bool blowedUpMax)
    {
        this.planetId = planetId;
        this.planetImage.sprite = planetImage;
        planetNameText.text = planetName;
        // Idle cash is a per-second rate, formatted by NumberUtils and given a "/s" suffix.
        this.idleCashText.text = NumberUtils.GetNumberString(idleCashText) + "/s";
        // Only the current multiplier is shown here; incomeMultiplierAfter is just stored for
        // readers of IncomeMultiplierAfter.
        incomeMultiplierText.text = "Multiplier: " + incomeMultiplierBefore + "x";
        this.blowUpCost = blowUpCost;
        this.incomeMultiplierBefore = incomeMultiplierBefore;
        this.incomeMultiplierAfter = incomeMultiplierAfter;
        this.affordToBlowUp = affordToBlowUp;
        this.blowedUpMax = blowedUpMax;

        this.planetState = planetState;
        // Runs last so the button layout matches the state just stored.
        CheckPlanetState(planetState);
    }

    public void SetHandler(BlowUpItemHandler blowUpItemHandler)
    {
        this.blowUpItemHandler = blowUpItemHandler;
    }

    public void DisableItemContent()
    {
        itemContent.SetActive(false);
    }

    void SetResult(int result)
    {
        // Does nothing until SetHandler has been called.
        if (blowUpItemHandler != null)
        {
            blowUpItemHandler(result);
        }
    }

    void CheckPlanetState(PlanetInfo.PlanetState planetState)
    {
        switch (planetState)
        {
            case PlanetInfo.PlanetState.Unlocked:
                this.buttonStateImage.gameObject.SetActive(false);
                this.blowUpButton.gameObject.SetActive(true);
                break;

            case PlanetInfo.PlanetState.Locked:
                // A locked row reuses the locked image's sprite on the state image and hides the
                // blow-up button.
                buttonStateImage.transform.GetComponent<Image>().sprite = lockedImage.sprite;
                this.blowUpButton.gameObject.SetActive(false);
                break;
        }
    }

    void OnPlanetButtonClicked()
    {
        // While the content is open, further planet taps are ignored until DisableItemContent
        // hides it.
        if (itemContent.activeInHierarchy)
        {
            return;
        }

        if (planetState != PlanetInfo.PlanetState.Unlocked)
        {
            OnPlanetClickedEvent(lockedPlanetClickedResult);
        }
        else
        {
            if (OnPlanetClickedEvent != null)
            {
                OnPlanetClickedEvent(PlanetId);
            }

            // Only an unlocked planet opens its content; a locked tap leaves it closed.
            this.itemContent.SetActive(true);
        }
    }

    void OnBlowUpButtonClicked()
    {
        // Reports this row's planet id, which Initialize stored.
        SetResult(planetId);
    }

    void Start()
    {
        // Added once per component, so each click calls each listener a single time.
        this.blowUpButton.onClick.AddListener(OnBlowUpButtonClicked);
        this.planetButton.onClick.AddListener(OnPlanetButtonClicked);
    }
}
