using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks five planets by index: entry i of planetButtons, m_PlanetConfigs and _planets must all
/// describe the same planet.
/// </summary>
public class PlanetController : MonoBehaviour
{
    [SerializeField] Button[] planetButtons;

    [SerializeField] private List<PlanetConfigurator> m_PlanetConfigs;
    [SerializeField] private PlanetConfigurator m_DefaultPlanet;

    private PlanetConfigurator _currentPlanetConfigs;
    private PlanetHandler handler;
    private PlanetInfo _currentPlanet;
    // The planets that are in the game.
    private List<PlanetInfo> _planets;
    /// <summary>
    /// These cached arrays are sized for exactly five planets, so the index loops below need at
    /// least five entries in _planets, PlanetConfigs and planetButtons.
    /// </summary>
    private PlanetInfo.PlanetState[] planetStates = new PlanetInfo.PlanetState[5];
    private double[] planetTotalExtractions = new double[5];
    private double[] planetStopTimes = new double[5];
    private double[] planetBlowUpCosts = new double[5];
    private bool[] blowedUpMaxLevel = new bool[5];

    /**
    Send event to GameController.
    **/
    public delegate void PlanetHandler(int result);

    public PlanetConfigurator CurrentPlanetConfigs
    {
        get { return _currentPlanetConfigs; }
        set { _currentPlanetConfigs = value; }
    }

    public PlanetConfigurator DefaultPlanet
    {
        get { return m_DefaultPlanet; }
    }

    public PlanetInfo CurrentPlanet
    {
        get { return _currentPlanet; }
        set { _currentPlanet = value; }
    }

    public List<PlanetInfo> Planets
    {
        get { return _planets; }
        set { _planets = value; }
    }

    public List<PlanetConfigurator> PlanetConfigs
    {
        get { return m_PlanetConfigs; }
    }

    /// <summary>
    ///  Configure buttons such that each button is initialized with its corresponding planet.
    /// </summary>
    public void ConfiguratePlanetButtons()
    {
        // The loop runs over the buttons, so _planets and PlanetConfigs need at least as many
        // entries as there are buttons. A button without a Planet component is skipped.
        for (int i = 0; i < planetButtons.Length; i++)
        {
            var myPlanetScript = planetButtons[i].gameObject.GetComponent<Planet>();

            if (myPlanetScript != null) // Null check
            {
                if (_planets[i] != null)
                {
                    myPlanetScript.InitializePlanet(_planets[i], PlanetConfigs[i]);
                }
            }
        }
    }

    /// <summary>
    /// Get the Planet Configuration of a certain planet from current game instance.
    /// </summary>
    /// <param name="planetId">planetId.</param>
    /// <returns>PlanetConfigurator object</returns>
    public PlanetConfigurator GetCurrentPlanetConfig(int planetId)
    {
        return PlanetConfigs[planetId];
    }

    /// <summary>
    ///   Get the planet name of a certain planet.
    /// </summary>
    /// <param name="planetId">planet id</param>
    /// <returns></returns>
    public string GetCurrentPlanetName(int planetId)
    {
        return PlanetConfigs[planetId].PlanetInfo.name;
    }

    /// <summary>
    /// Gets the current index  of a Planet multiplier in array.
    /// This provides us with different multipliers for different planets.
    /// </summary>
    /// <param name="planetId">Planet id.</param>
    /// <returns>multiplier</returns>
    public int GetCurrentPlanetBlowUpLevel(int planetId)
    {
        return PlanetConfigs[planetId].PlanetInfo.multipliedCount;
    }

    /// <summary>
    /// Gets the planet booster multiplier.
    /// </summary>
    /// <returns>multiplier.</returns>
    /// <param name="id">Identifier.</param>
    public int GetCurrentPlanetBoosterMultiplier(int id)
    {
        return PlanetConfigs[id].PlanetInfo.planetBoostMultiplier;
    }

    public double GetCurrentPlanetRedyToCollectCash(int planetId)
    {
        // Every planet button is expected to carry a Planet component, otherwise this call fails.
        return planetButtons[planetId].GetComponent<Planet>().GetPlanetRedyTocollectCash();
    }

    public double GetCurrentPlanetBoosterMaxTime(int planetId)
    {
        return planetButtons[planetId].GetComponent<Planet>().GetMaxTime();
    }

    /// <summary>
    /// Unlocks a planet by setting its locked variable to false.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void SetPlanetUnlocked(int previousPlanetId, int planetId)
    {
        PlanetConfigs[planetId].PlanetInfo.planetLocked = false;

        // Boosters are carried over only when the previous planet owns at least one.
        if (PlanetHasBooster(previousPlanetId))
        {
            AddPlanetBooster(previousPlanetId, planetId);
        }
    }

    public void LaunchPlanetFromGalaxyPopup(int planetId)
    {
        planetButtons[planetId].gameObject.GetComponent<Planet>().LaunchPlanet();
    }

    /// <summary>
    /// Blows the planet up i.e. sets its config to default and thus it starts from the first config again.
    /// </summary>
    /// <param name="id">planet Index.</param>
    public void BlowUpPlanet(int planetId)
    {
        // The config is reset before launching, so the launch starts from the first config.
        planetButtons[planetId].gameObject.GetComponent<Planet>().ResetPlanetConfig();
        planetButtons[planetId].gameObject.GetComponent<Planet>().LaunchPlanet();
    }

    /// <summary>
    /// Gets the states of the planets.
    /// </summary>
    /// <returns>The planet states.</returns>
    public PlanetInfo.PlanetState[] GetPlanetStates()
    {
        // Refreshes and returns the same cached array on every call, so a caller holding it sees
        // later refreshes.
        for (int i = 0; i < planetStates.Length; i++)
        {
            var planetConfig = PlanetConfigs[i];
            var planetInfo = planetConfig.PlanetInfo;

            if (planetInfo.planetLocked == false)
            {
                planetStates[i] = PlanetInfo.PlanetState.Unlocked;
            }
            else if (planetInfo.planetLocked == true)
            {
                planetStates[i] = PlanetInfo.PlanetState.Locked;
            }
        }

        return planetStates;
    }

    /// <summary>
    /// Gets the total cash extraction of the planets.
    /// </summary>
    /// <returns>The planets total extractions.</returns>
    public double[] GetPlanetsTotalExtractions()
    {
        // Fills the shared cache that GetTotalCashToCollectFromAllPlanets reads, and returns that
        // same array.
        for (int i = 0; i < planetTotalExtractions.Length; i++)
        {
            var planet = _planets[i];
            planetTotalExtractions[i] = planet.totalExtractionPerSec;
        }

        return planetTotalExtractions;
    }


    /// <summary>
    /// Gets the total cash to collect from all planets.
    /// </summary>
    /// <returns>Total offline cash to collect.</returns>
    /// <param name="currentPlanetId">Current planet id.</param>
    public double GetTotalCashToCollectFromAllPlanets(int currentPlanetId)
    {
        double totalCashToCollect = 0;
        // Reads only cached states, rates and stop times, so GetPlanetStates,
        // GetPlanetsTotalExtractions and GetPlanetStopTimes must run first. The current planet is
        // left out.
        for (int j = 0; j < planetStates.Length; j++)
        {
            //Check locked state of planets
            if (j != currentPlanetId && planetStates[j] == PlanetInfo.PlanetState.Unlocked)
            {
                totalCashToCollect += WaitedEnoughToCollectCash(planetTotalExtractions[j], planetStopTimes[j]);
            }
        }
        return totalCashToCollect;
    }



    /// <summary>
    /// Gets the planet unlock costs.
    /// </summary>
    /// <returns>The planet cost texts.</returns>
    public double[] GetPlanetCostTexts()
    {
        var planetCosts = new double[5];
        for (int i = 0; i < planetCosts.Length; i++)
        {
            var planet = _planets[i];
            planetCosts[i] = planet.planetUnlockCost;
        }

        return planetCosts;
    }

    /// <summary>
    /// Gets the planet earned so far.
    /// </summary>
    /// <returns>The planet earned so far.</returns>
    public double[] GetPlanetEarnedSoFar()
    {
        var planetEarned = new double[5];
        for (int i = 0; i < planetEarned.Length; i++)
        {
            var planet = _planets[i];
            planetEarned[i] = planet.planetEarnedSoFar;
        }

        return planetEarned;
    }

    /// <summary>
    /// Gets how much remains to earn.
    /// </summary>
    /// <returns>The planet need to earn texts.</returns>
    public double[] GetPlanetNeedToEarnTexts()
    {
        var planetNeedToEarn = new double[5];
        for (int i = 0; i < planetNeedToEarn.Length; i++)
        {
            var planet = _planets[i];
            planetNeedToEarn[i] = planet.planetNeedToEarn;
        }

        return planetNeedToEarn;
    }


    /// <summary>
    /// Gets the costs for blowing up in a planet. 
    /// </summary>
    /// <returns>The planet blow up costs.</returns>
    public double[] GetPlanetBlowUpCosts()
    {
        for (int i = 0; i < planetBlowUpCosts.Length; i++)
        {
            var planet = _planets[i];
            // -1.0 marks a planet with no further blow-up cost. For example, with three costs and
            // multipliedCount 3, the cost is -1.
            if (planet.multipliedCount >= planet.planetPrestigeCost.Length)
            {
                planetBlowUpCosts[i] = -1.0;
            }
            else
            {
                planetBlowUpCosts[i] = planet.planetPrestigeCost[planet.multipliedCount];
            }
        }

        return planetBlowUpCosts;
    }

    /// <summary>
    /// Gets the state if a player blowed up max in the planet
    /// </summary>
    /// <returns>The was blowed up max.</returns>
    public bool[] GetIfPlanetBlowedUpMax()
    {
        // Only GetPlanetIndexMultiplierAfter updates these flags, so they reflect its last call.
        return blowedUpMaxLevel;
    }

    /// <summary>
    /// Gets the planet index income multiplier before. This is the index multiplier of the last level. Basically before the player will blow up.
    /// </summary>
    /// <returns>The planet index multiplier before.</returns>
    public int[] GetPlanetIndexMultiplierBefore()
    {
        var index = new int[5];
        for (int i = 0; i < index.Length; i++)
        {
            var planet = _planets[i];
            int currIndex = planet.multipliedCount;

            // Requires multipliedCount to be a valid index into incomeMultipliers.
            index[i] = planet.incomeMultipliers[currIndex];
        }

        return index;
    }

    /// <summary>
    /// Gets the planet index income multiplier after. This is the index multiplier of the next level. 
    /// Basically after the player has blowed up this will be the new multiplier.
    /// </summary>
    /// <returns>The planet index multiplier after.</returns>
    public int[] GetPlanetIndexMultiplierAfter()
    {
        var index = new int[5];
        for (int i = 0; i < index.Length; i++)
        {
            var planet = _planets[i];
            // At the last multiplier there is no next level, so the current one is returned and
            // the planet is flagged as maxed.
            if (planet.multipliedCount == (planet.incomeMultipliers.Length - 1))
            {
                index[i] = planet.incomeMultipliers[planet.multipliedCount];
                blowedUpMaxLevel[i] = true;
            }
            else
            {
                index[i] = planet.incomeMultipliers[planet.multipliedCount + 1];
                blowedUpMaxLevel[i] = false;
            }
        }

        return index;
    }

    /// <summary>
    /// Gets the planet sprites.
    /// </summary>
    /// <returns>The planet sprites.</returns>
    public Sprite[] GetPlanetSprites()
    {
        var sprites = new Sprite[5];
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i] = planetButtons[i].GetComponent<Button>().image.sprite;
        }

        return sprites;
    }

    /// <summary>
    /// Gets the planet names.
    /// </summary>
    /// <returns>The planet names.</returns>
    public string[] GetPlanetNames()
    {
        var names = new string[5];
        for (int i = 0; i < names.Length; i++)
        {
            names[i] = PlanetConfigs[i].PlanetInfo.name;
        }
        return names;
    }

    /// <summary>
    /// Gets the state if player can afford to blow up.
    /// </summary>
    /// <returns>The planet affordable to blow up.</returns>
    /// <param name="totalCash">Total cash.</param>
    public bool[] GetPlanetAffordToBlowUp(double totalCash)
    {
        // Refreshes planetBlowUpCosts before it is read below.
        GetPlanetBlowUpCosts();

        var affLevel = new bool[5];
        for (int i = 0; i < affLevel.Length; i++)
        {
            // A cost of -1 is never affordable, and the comparison is strict: cash 1000 against
            // cost 1000 gives false.
            if (planetBlowUpCosts[i] > 0 && totalCash > planetBlowUpCosts[i])
            {
                affLevel[i] = true;
            }
            else
            {
                affLevel[i] = false;
            }
        }

        return affLevel;
    }

    /// <summary>
    /// Gets the planets stop time which is the lastes time the player started the game.
    /// </summary>
    /// <returns>The planets stop time.</returns>
    public double[] GetPlanetStopTimes()
    {
        // Copies each planet's stop time into the cache used for offline cash.
        for (int i = 0; i < planetStopTimes.Length; i++)
        {
            planetStopTimes[i] = _planets[i].stopTime;
        }

        return planetStopTimes;
    }

    /// <summary>
    /// Resets the planet stop time.
    /// </summary>
    public void ResetPlanetStopTimes()
    {
        for (int i = 0; i < 5; i++)
        {
            // Uses the cached states, so locked planets keep their old stop time.
            if (planetStates[i] == PlanetInfo.PlanetState.Unlocked)
                _planets[i].stopTime = GameController.UnixTimeNow();
        }
    }


    /// <summary>
    /// Buies the planet boost.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void BuyPlanetBoost(int id)
    {
        // States are refreshed first, so boosters go only to planets unlocked right now.
        GetPlanetStates();
        for (int i = 0; i < 5; i++)
        {
            if (planetStates[i] == PlanetInfo.PlanetState.Unlocked)
            {
                planetButtons[i].GetComponent<Planet>().BuyPlanetBooster(id);
            }
        }
    }

    public void ResetPlanets()
    {
        SetAllButtonsActive();
        // Every planet button is shown again except the first one, matching the rule that the
        // selected planet's button stays hidden.
        planetButtons[0].gameObject.SetActive(false);
    }

    public void SetHandler(PlanetHandler handler)
    {
        this.handler = handler;
    }

    /**
    Return solved answer to GameController.
    **/
    private void SetResult(int result)
    {
        // With no handler set, the result is dropped.
        if (handler != null)
        {
            handler(result);
        }
    }

    /// <summary>
    /// Adds the planet booster from a planet to another planet.
    /// </summary>
    /// <param name="previousPlanetId">Previous planet identifier.</param>
    /// <param name="planetId">Planet identifier.</param>
    private void AddPlanetBooster(int previousPlanetId, int planetId)
    {
        // This assigns the same List instance, so both planets then share one booster list and a
        // change through one shows in the other.
        _planets[planetId].planetBoosterList =
            _planets[previousPlanetId].planetBoosterList;
    }

    /// <summary>
    /// Determines if the planet has booster.
    /// </summary>
    /// <returns><c>true</c> if this instance has booster the specified planetId; otherwise, <c>false</c>.</returns>
    /// <param name="planetId">Planet identifier.</param>
    private bool PlanetHasBooster(int planetId)
    {
        return (_planets[planetId].planetBoosterList.Count > 0) ? true : false;
    }

    /// <summary>
    /// Waited if player has waited enough time to collect cash.
    /// </summary>
    /// <returns>The enough to collect cash.</returns>
    /// <param name="idleCash">Idle cash.</param>
    /// <param name="stopTime">Stop time.</param>
    private double WaitedEnoughToCollectCash(double idleCash, double stopTime)
    {
        // Time is in seconds. Away 300 s at 2.5 per second gives 750. Away exactly 120 s gives 0,
        // because the comparison is strict.
        double timeAway = GameController.UnixTimeNow() - stopTime;
        if (timeAway > 120d)
            return timeAway * idleCash;
        else //if user is away for less than 2 minutes, we don't count in idle cash.
            return 0;
    }

    /// <summary>
    /// Sets all buttons active.
    /// </summary>
    private void SetAllButtonsActive()
    {
        foreach (var button in planetButtons)
            button.gameObject.SetActive(true);
    }

    private void OnPlanetButtonClicked(Button button)
    {
        // Exactly one button is hidden at a time: the one clicked.
        SetAllButtonsActive();
        button.gameObject.SetActive(false);
    }

    void Awake()
    {
        // Starts empty. Fill it through Planets before any index-based method runs.
        _planets = new List<PlanetInfo>();

        foreach (Button button in planetButtons)
        {
            button.onClick.AddListener(() =>
            {
                OnPlanetButtonClicked(button);
            });
        }
    }
}
