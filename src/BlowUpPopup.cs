/*
 * Runs the planet blow-up screen: a list of planet items, a details page for one planet, and a
 * loyalty dialogue that must be answered before the caller learns which planet to blow up.
 * Initialize fills each item and registers the item and details callbacks. Clicking an item opens
 * the details page; the page's BlowUp result hides this popup and chains one or two alert popups,
 * and only the last alert reports currentPlanetId through the handler. currentPlanetId is the
 * state shared by the item, details and static click callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlowUpPopup : SimpleAnimatedPopup
{
    public delegate void BlowUpHandler(int result);

    [SerializeField] private GameObject popupContainer;
    [SerializeField] private GameObject planetDetailsContainer;

    [SerializeField] private PlanetBlowUpDetails planetBlowUpDetails;
    [SerializeField] private RectTransform ContentRoot;
    [SerializeField] private Button closeButton;
    [SerializeField] private List<PlanetBlowUpItem> planetBlowUpItemList;

    /// <summary>
    /// Id of the planet being shown or acted on; it is set from an item's PlanetId and is also used
    /// directly as an index into planetBlowUpItemList.
    /// </summary>
    private int currentPlanetId;
    private BlowUpHandler handler;

    /// <summary>
    /// A click event carrying this id (-1) is forwarded to the handler instead of changing the
    /// selection.
    /// </summary>
    private int lockedPlanetClickedResult = -1;

    public void Initialize(PlanetInfo.PlanetState[] planetStates, Sprite[] planetSprites, string[] planetNames, double[] idleCashAmounts,
                                    double[] blowUpCosts, int[] incomeMultipliersBefore, int[] incomeMultipliersAfter, bool[] affordToBlowUps, bool[] blowedUpMax, BlowUpHandler handler)
    {
        // The loop length comes from planetSprites, so every other array and planetBlowUpItemList
        // must hold at least that many entries, or indexing throws.
        for (int i = 0; i < planetSprites.Length; i++)
        {
            planetBlowUpItemList[i].Initialize(i, planetStates[i], planetSprites[i], planetNames[i], idleCashAmounts[i], blowUpCosts[i], incomeMultipliersBefore[i], incomeMultipliersAfter[i], affordToBlowUps[i], blowedUpMax[i]);
        }
        this.handler = handler;
        BlowUpItemRegister();
    }

    private void SetResult(int result)
    {
        if (handler != null)
            handler(result);
    }

    private void BlowUpItemListener(PlanetBlowUpItem.BlowUpItemHandler blowUpHandler)
    {
        foreach (PlanetBlowUpItem planetBlowUpItem in planetBlowUpItemList)
        {
            planetBlowUpItem.SetHandler(blowUpHandler);
        }
    }

    private void BlowUpDetailsListener(PlanetBlowUpDetails.BlowUpDetailsDelegate handler)
    {
        planetBlowUpDetails.SetHandler(handler);
    }

    private void BlowUpItemRegister()
    {
        // result is the position of the clicked item in planetBlowUpItemList. The page switch
        // happens first, then the details page is filled with before and after multipliers and
        // cost, or, for a planet already at its maximum, with the final multiplier only.
        BlowUpItemListener(result =>
        {
            ShowPlanetDetailsPage(true);
            currentPlanetId = planetBlowUpItemList[result].PlanetId;

            if (!planetBlowUpItemList[result].BlowedUpMax)
            {
                planetBlowUpDetails.Initilize(planetBlowUpItemList[result].PlanetImage.sprite, planetBlowUpItemList[result].PlanetNameText, planetBlowUpItemList[result].IncomeMultiplierBefore,
                    planetBlowUpItemList[result].IncomeMultiplierAfter, planetBlowUpItemList[result].BlowUpCost, planetBlowUpItemList[result].AffordToBlowUp);
            }
            else
            {
                planetBlowUpDetails.InitializeMaxLevel(planetBlowUpItemList[result].PlanetImage.sprite, planetBlowUpItemList[result].PlanetNameText, planetBlowUpItemList[result].IncomeMultiplierAfter);
            }
        });

        BlowUpDetailsListener(result =>
        {
            switch (result)
            {
                case PlanetBlowUpDetails.Result.Back:
                    ShowPlanetDetailsPage(false);
                    break;
                case PlanetBlowUpDetails.Result.BlowUp:
                    // This popup hides before the alert appears; the callbacks below still read
                    // currentPlanetId from this instance when the alert is answered.
                    Hide();
                    int loyalty = Singleton<GameController>.Instance.gameState.loyalty;
                    string message = "Nothing like a fresh start!";
                    string okText = "OK";
                    string okText2 = null;
                    int trumpLevel = 0;


                    // The sign of loyalty picks the dialogue: negative uses portrait level 1 and
                    // one button, positive uses level 2 and one button, and zero uses level 0 with
                    // two buttons.
                    if (loyalty < 0)
                    {
                        message = "You're a loser! You can't win!";
                        okText = "BITE ME";
                        trumpLevel = 1;
                    }
                    else if (loyalty > 0)
                    {
                        message = "I knew I could count on you.";
                        okText = "WINNING!";
                        trumpLevel = 2;
                    }
                    else
                    {
                        message = "Can I count on your eternal loyalty?";
                        okText = "PISS OFF!";
                        okText2 = "YOU BET, SIR!";
                    }
                    // react is captured before the alert opens, so only an alert opened at loyalty
                    // 0 treats the answer as the loyalty choice; it is cleared once that answer
                    // arrives.
                    var react = loyalty == 0;

                    Facade.I.Popups.ShowAlertPopup(
                        message,
                        result2 =>
                        {
                            if (react)
                            {
                                switch (result2)
                                {
                                    // The first button sets loyalty to -1 and shows a follow-up
                                    // alert; the planet id is reported only when that alert is
                                    // dismissed.
                                    case AlertPopup.Result.OK:
                                        Singleton<GameController>.Instance.gameState.loyalty = -1;
                                        react = false;
                                        Facade.I.Popups.ShowAlertPopup(
                                            "You messed with the wrong digger! You're going to pay dearly.",
                                            result3 =>
                                            {
                                                SetResult(currentPlanetId);
                                            },
                                            "I'M SCARED!", null, 1);
                                        break;

                                    // The second button sets loyalty to 1 and shows a follow-up
                                    // alert at portrait level 2, which reports the planet id when
                                    // dismissed.
                                    case AlertPopup.Result.OK2:
                                        react = false;
                                        Singleton<GameController>.Instance.gameState.loyalty = 1;
                                        Facade.I.Popups.ShowAlertPopup(
                                            "We're going to get very rich together!",
                                            result3 =>
                                            {
                                                SetResult(currentPlanetId);
                                            },
                                            "COUNT ON IT", null, 2);
                                        break;
                                }
                            }
                            else
                            {
                                // Nonzero loyalty moves further from zero with each blow-up, so -2
                                // becomes -3 and 2 becomes 3; the sign is read when the alert is
                                // answered, and the id is reported right after.
                                if (Singleton<GameController>.Instance.gameState.loyalty < 0)
                                {
                                    Singleton<GameController>.Instance.gameState.loyalty--;
                                }
                                else
                                {
                                    Singleton<GameController>.Instance.gameState.loyalty++;
                                }

                                SetResult(currentPlanetId);
                            }
                        },
                        okText,
                        okText2,
                        trumpLevel);
                    break;
            }
        });
    }

    /// <summary>
    /// Handles the static planet-click event. A click on the current planet does nothing, and -1 is
    /// passed on to the caller. Any other id collapses the current item's content and becomes the
    /// new selection; currentPlanetId serves here as a list index.
    /// </summary>
    private void OpenPlanetClickedHandler(int planetId)
    {
        if (planetId != currentPlanetId)
        {
            if (planetId == lockedPlanetClickedResult)
            {
                SetResult(lockedPlanetClickedResult);
            }
            else
            {
                planetBlowUpItemList[currentPlanetId].DisableItemContent();
                currentPlanetId = planetId;
            }
        }
    }

    private void ShowPlanetDetailsPage(bool show)
    {
        // The list and the details page never show together: exactly one of the two containers is
        // active.
        popupContainer.SetActive(!show);
        planetDetailsContainer.SetActive(show);
    }

    private void OnCloseButtonClicked()
    {
        Hide();
    }


    private void Awake()
    {
        closeButton.onClick.AddListener(OnCloseButtonClicked);
    }

    private void OnEnable()
    {
        PlanetBlowUpItem.OnPlanetClickedEvent += OpenPlanetClickedHandler;
    }

    /// <summary>
    /// The event is static, so the handler is removed on disable and added again on enable.
    /// </summary>
    private void OnDisable()
    {
        PlanetBlowUpItem.OnPlanetClickedEvent -= OpenPlanetClickedHandler;
    }
}
