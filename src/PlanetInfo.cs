/*
 * Serializable data for one planet: its lock state, launch pad level, earnings, costs and income
 * multipliers, the boosters currently on it, and the business configuration that
 * PlanetConfigurator sets. Unity serializes the public fields, including the nested booster class.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlanetInfo
{
    public int planetId;
    public string name;
    public bool planetLocked;

    public int planetMineAnimationIndex;
    public int launchPadLevel;
    /// <summary>
    /// Starts at 1, the neutral value for a multiplier.
    /// </summary>
    public int planetBoostMultiplier = 1;

    public double totalExtractionPerSec;
    public double planetUnlockCost;
    public double[] planetPrestigeCost;
    public double stopTime;
    public int multipliedCount;
    public int[] incomeMultipliers;
    public double planetNeedToEarn;
    public double planetEarnedSoFar;
    public double readyToCollect;

    public enum PlanetBoosterType
    {
        Two,
        Ten,
        Fifty,
    }

    public enum PlanetState
    {
        Locked,
        Unlocked
    }

    /// <summary>
    /// The class is Serializable so that boosters in the list below are saved along with the
    /// planet.
    /// </summary>
    [System.Serializable]
    public class PlanetBooster
    {
        public PlanetBoosterType type;
        public double boostDuration;

        public PlanetBooster(PlanetBoosterType type, double boostDuration)
        {
            this.type = type;
            this.boostDuration = boostDuration;
        }
    }
    /// <summary>
    /// Initialized here so that a newly constructed planet never has a null booster list.
    /// </summary>
    public List<PlanetBooster> planetBoosterList = new List<PlanetBooster>();
    public Business[] businessConfig;
}
