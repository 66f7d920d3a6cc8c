/*
 * Initialize fills one row per planet and totals the idle cash for Collect All. Each row shows one
 * of three views: the current planet, an unlocked planet with its idle cash, or a locked planet
 * with its unlock terms. Awake wires each row's button to SetResult with its index, Collect All
 * with -1, and Close straight to Hide, which skips the handler. SetResult calls the handler, if
 * any, before hiding.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The planets: each row launches an unlocked planet, or unlocks the next one once the planet
/// before it has earned enough and the cash covers its cost. Collect All takes the idle cash of
/// the other planets, doubled. The handler gets the planet index, or -1 for Collect All.
/// </summary>
public class GalaxyMapPopup : SimpleAnimatedPopup
{
    public delegate void GalaxyMapHandler(int result);

    [SerializeField] private Text[] planetNameTexts;
    [SerializeField] private Text[] planetInfoTexts;
    [SerializeField] private Button[] planetButtons;
    [SerializeField] private Text[] planetButtonTexts;
    [SerializeField] private Text collectAllText;
    [SerializeField] private Button collectAllButton;
    [SerializeField] private Button closeButton;

    private GalaxyMapHandler handler;

    public void Initialize(int currentPlanetId, PlanetInfo.PlanetState[] planetStates, double[] planetCashToCollect, double[] planetStopTimes,
                           double[] planetCosts, double[] earnedSoFar, double[] needToEarn, string[] planetNames, GalaxyMapHandler handler)
    {
        this.handler = handler;
        double cash = GameController.Instance.gameState.totalCash;
        double collect = 0;
        // Rows run to the shorter of the buttons and the names; the other arrays must be at least
        // that long.
        for (int i = 0; i < planetButtons.Length && i < planetNames.Length; i++)
        {
            planetNameTexts[i].text = planetNames[i];
            bool unlocked = planetStates[i] == PlanetInfo.PlanetState.Unlocked;
            if (unlocked && i == currentPlanetId)
            {
                planetInfoTexts[i].text = "You are here";
                planetButtonTexts[i].text = "HERE";
                planetButtons[i].interactable = false;
            }
            else if (unlocked)
            {
                // Idle cash counts after two minutes away, as PlanetController collects it.
                double away = GameController.UnixTimeNow() - planetStopTimes[i];
                // This is the rate times the seconds away, and zero up to 120 seconds: a rate of 5
                // with 300 s away shows 1500, while 100 s away shows 0.
                double idle = away > 120d ? planetCashToCollect[i] * away : 0;
                collect += idle;
                planetInfoTexts[i].text = "Idle cash " + NumberUtils.GetNumberString(idle);
                planetButtonTexts[i].text = "LAUNCH";
                planetButtons[i].interactable = true;
            }
            else
            {
                // Planet 0 can never be unlocked from here. Any other planet needs the previous
                // planet unlocked, with its earnings at or above this planet's needToEarn; the
                // button also needs the cash to cover the cost.
                bool earned = i > 0 && planetStates[i - 1] == PlanetInfo.PlanetState.Unlocked && earnedSoFar[i - 1] >= needToEarn[i];
                planetInfoTexts[i].text = i == 0 ? string.Empty : "Earn " + NumberUtils.GetNumberString(needToEarn[i]) + " on " + planetNames[i - 1] + " (" + NumberUtils.GetNumberString(earnedSoFar[i - 1]) + ")\nCost " + NumberUtils.GetNumberString(planetCosts[i]);
                planetButtonTexts[i].text = "UNLOCK";
                planetButtons[i].interactable = earned && cash >= planetCosts[i];
            }
        }
        // Only the label is doubled; the handler receives -1, not an amount.
        collectAllText.text = "Collect All x2: " + NumberUtils.GetNumberString(collect * 2);
        collectAllButton.interactable = collect > 0;
    }

    private void SetResult(int result)
    {
        if (handler != null)
        {
            handler(result);
        }
        Hide();
    }

    private void Awake()
    {
        for (int i = 0; i < planetButtons.Length; i++)
        {
            // A copy is made on each pass because the loop variable is shared, and every lambda
            // would otherwise see the final value of i.
            int planet = i;
            planetButtons[i].onClick.AddListener(() => SetResult(planet));
        }
        collectAllButton.onClick.AddListener(() => SetResult(-1));
        closeButton.onClick.AddListener(Hide);
    }
}
