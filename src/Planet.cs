/*
 * Handles one planet button: a click hands the planet's PlanetInfo and configuration to
 * GameController to load, so InitializePlanet with arguments must have run first. The class also
 * resets the planet's mines for a prestige step, keeps a list of timed income boosters and adds
 * offline earnings on return. Boosters multiply planetBoostMultiplier when added and divide it
 * when removed, while a once-per-second TimeCounter coroutine ticks their durations down.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;

public class Planet : MonoBehaviour 
{
    public delegate void BoosterChangedDelegate();
    public static event BoosterChangedDelegate BoosterChangedEvent;

    private PlanetInfo _planet;

    private PlanetConfigurator _configs;

    private void OnEnable()
	{
    }

    
    private void Start()
	{
	}

	public void LaunchPlanet()
	{
        InitializePlanet();
    }

    /// <summary>
    /// Mines go back to their starting amounts but keep their costs, and special mines are locked
    /// again. The player gets 200 coins and pays the prestige cost for the current multipliedCount
    /// before that count moves on, capped at the last income multiplier, so with three multipliers
    /// it goes 0, 1, 2 and then stays at 2.
    /// </summary>
    public void ResetPlanetConfig()
    {   
        for (int i = 0; i < _planet.businessConfig.Length; i++)
        {
            if (i == 0)
                _planet.businessConfig[i].baseAmount = 1;
            else
                _planet.businessConfig[i].baseAmount = 0;

            _planet.businessConfig[i].miners = 1;
            _planet.businessConfig[i].automatic = false;
            _planet.businessConfig[i].costForNext = 0;
            _planet.businessConfig[i].shaftProfit = 0;
            _planet.businessConfig[i].numCanAfford = 0;
            _planet.businessConfig[i].shaftManagerOn = false;
            _planet.businessConfig[i].booster = Business.ManagerType.None;
            _planet.businessConfig[i].bonusLevel = Business.BonusLevel.Ten;
            if (_planet.businessConfig[i].specialMine)
            {
                _planet.businessConfig[i].specialMineUnlocked = false;
                _planet.businessConfig[i].unlockStartTime = 0;
                _planet.businessConfig[i].specialMineUnlockTimeLeft = DiggerJConstants.Constants.specialMinesUnlockTime[i];
            }
        }
        GameController.Instance.UpdateCoin(200);
        GameController.Instance.UpdateCash(-_planet.planetPrestigeCost[_planet.multipliedCount], false);

        if(_planet.multipliedCount < _planet.incomeMultipliers.Length - 1)
        _planet.multipliedCount++;

        _planet.totalExtractionPerSec = 0;
        GameController.Instance.ResetOdeePosition();
    }

    /// <summary>
    /// Adds what the planet earned while the game was closed, boosters included, measured from the
    /// saved stop time.
    /// </summary>
    public double GetPlanetRedyTocollectCash()
    {
        // With no booster list nothing is added and the stored amount is returned unchanged.
        if (_planet.planetBoosterList != null)
        {
            double timepassed = GameController.UnixTimeNow() - GameController.Instance.gameState.stopTime;
            // Plain income for the whole absence, then each booster's extra for the time it ran.
            _planet.readyToCollect += _planet.totalExtractionPerSec * timepassed;
            // With 5 per second over 100 seconds away the base adds 500; a x2 booster with 40
            // seconds left adds 5 × 1 × 40 = 200 and is removed, while a x10 booster with 300 left
            // adds 5 × 9 × 100 = 4500 and keeps 200.
            for (int i = 0; i < _planet.planetBoosterList.Count; i++)
            {
                if (timepassed > _planet.planetBoosterList[i].boostDuration)
                {
                    _planet.readyToCollect += _planet.totalExtractionPerSec * (GetMultiplier(_planet.planetBoosterList[i].type) - 1) * _planet.planetBoosterList[i].boostDuration;
                    // Removing at i shifts the list left, so i steps back to check the next one.
                    RemovePlanetBooster(i--);
                    continue;
                }
                else
                {
                    _planet.readyToCollect += _planet.totalExtractionPerSec * (GetMultiplier(_planet.planetBoosterList[i].type) - 1) * timepassed;
                    _planet.planetBoosterList[i].boostDuration -= timepassed;
                }
            }
            // Starts the per-second countdown for the boosters that remain; it stops by itself if
            // none remain.
            StartCoroutine(TimeCounter());
        }
        return _planet.readyToCollect;
    }

    public void BuyPlanetBooster(int id)
    {
        GameController.Instance.platformUtils.SendEvent("Buy Planet Booster", "item", "" + id);
        if (_planet.planetBoosterList.Count == 0)
        {
            AddPlanetBooster(id);
            StartCoroutine(TimeCounter());
        }
        else
        {
            bool added = false;
            for (int i = 0; i < _planet.planetBoosterList.Count; i++)
            {
                // Buying a type already held adds the item's entry 1 to that booster's remaining
                // seconds instead of adding a second booster, and the multiplier is not raised
                // again.
                if (_planet.planetBoosterList[i].type == CheckBoosterType(id))
                {
                    _planet.planetBoosterList[i].boostDuration += DiggerJConstants.Constants.storeItemWithTimes[id][1];
                    added = true;
                }
            }
            if (!added)
            {
                AddPlanetBooster(id);
            }
        }
    }

    private void AddPlanetBooster(int id)
    {
        _planet.planetBoosterList.Add(CreatePlanetBooster(id));
        // Entry 3 of the item is the factor applied here, but RemovePlanetBooster divides by the
        // type's multiplier, so the two cancel only when entry 3 matches the value the item's last
        // entry maps to.
        _planet.planetBoostMultiplier *= DiggerJConstants.Constants.storeItemWithTimes[id][3];
        if (BoosterChangedEvent != null)
        {
            BoosterChangedEvent();
        }
    }

    private void RemovePlanetBooster(int index)
    {
        _planet.planetBoostMultiplier /= GetMultiplier(_planet.planetBoosterList[index].type);
        _planet.planetBoosterList.RemoveAt(index);
        if (BoosterChangedEvent != null)
        {
            BoosterChangedEvent();
        }
    }

    private PlanetInfo.PlanetBooster CreatePlanetBooster(int id)
    {
        var booster = new PlanetInfo.PlanetBooster(CheckBoosterType(id), DiggerJConstants.Constants.storeItemWithTimes[id][1]);
        return booster;
    }

    private PlanetInfo.PlanetBoosterType CheckBoosterType(int id)
    {
        // The item's last entry picks the type: 2, 10 and 50 map to their types, and any other
        // value falls back to Two.
        switch (DiggerJConstants.Constants.storeItemWithTimes[id].Last())
        {
            case 2:
                return PlanetInfo.PlanetBoosterType.Two;
            case 10:
                return PlanetInfo.PlanetBoosterType.Ten;
            case 50:
                return PlanetInfo.PlanetBoosterType.Fifty;
        }
        return PlanetInfo.PlanetBoosterType.Two;
    }

    private int GetMultiplier(PlanetInfo.PlanetBoosterType boostType)
    {
        switch (boostType)
        {
            case PlanetInfo.PlanetBoosterType.Two:
                return 2;
            case PlanetInfo.PlanetBoosterType.Ten:
                return 10;
            case PlanetInfo.PlanetBoosterType.Fifty:
                return 50;
        }
        return 2;
    }

    /// <summary>
    /// Longest remaining booster time in seconds, or 0 when there are no boosters.
    /// </summary>
    public double GetMaxTime()
    {
        double maxTime = 0;
        if (_planet.planetBoosterList != null)
        {
            foreach (PlanetInfo.PlanetBooster boost in _planet.planetBoosterList)
            {
                if (boost.boostDuration > maxTime)
                {
                    maxTime = boost.boostDuration;
                }
            }
        }
        return maxTime;
    }

    public void InitializePlanet(PlanetInfo planetInfo, PlanetConfigurator configs)
    {
       _planet = planetInfo;
       _configs = configs;
    }

    private void InitializePlanet()
    {
        if (GameController.Instance == null){
            return;
        }

        GameController.Instance.LoadPlanet(_planet, _configs);
        GameController.Instance.Initialize();
    }

    /// <summary>
    /// Ticks every booster down by one second, once per second, rescheduling itself until no
    /// booster is left.
    /// </summary>
    private IEnumerator TimeCounter()
    {
        if (_planet.planetBoosterList != null)
        {
            for (int i = 0; i < _planet.planetBoosterList.Count; i++)
            {
                if (_planet.planetBoosterList[i].boostDuration > 0)
                {
                    // A booster at 0 is removed on the following tick, so a 3-second booster goes
                    // 3, 2, 1, 0 and is dropped on the fourth tick.
                    _planet.planetBoosterList[i].boostDuration--;
                }
                else
                {
                    RemovePlanetBooster(i--);
                }
            }
            // The count stops with the last booster, so the next purchase starts the only one.
            if (_planet.planetBoosterList.Count == 0)
                yield break;
            // After waiting one second a new coroutine is started for the next tick, instead of
            // looping inside this one.
            yield return new WaitForSeconds(1f);
            StartCoroutine(TimeCounter());
        }
    }


    /// <summary>
    /// Clicking the planet's button loads it into the game.
    /// </summary>
    void Awake()
    {
        transform.GetComponent<Button>().onClick.AddListener(LaunchPlanet);
    }
}
