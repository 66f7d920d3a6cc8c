/*
 * Resets the game to its first-run state: saved preferences are cleared, every listed planet and
 * its mines are set back to starting values, and the save file in the persistent data folder is
 * deleted if it exists. ResetData can also be called alone to reset the data without touching the
 * file.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using DiggerJConstants;

public class MenuItemController : MonoBehaviour
{
    public List<PlanetConfigurator> planetConfigs;

    public void ResetGame()
    {
        string path = Application.persistentDataPath + "/savedGames.gd";
        ResetData();
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        else
        {
            Debug.Log("path is empty");
        }
    }

    public void ResetData()
    {
        PlayerPrefs.DeleteAll();
        foreach (var planetConfig in planetConfigs)
        {
            ResetPlanetMines(planetConfig.businessConfig);
            ResetPlanet(planetConfig);
        }

    }

    private void ResetPlanet(PlanetConfigurator planetConfig)
    {
        // Every planet is locked, then the one with id 0 is unlocked so it is the planet left
        // open; a boost multiplier of 1 is the neutral start for the multiplying done when
        // boosters are bought.
        planetConfig.PlanetInfo.planetLocked = true;
        planetConfig.PlanetInfo.launchPadLevel = 1;
        planetConfig.PlanetInfo.totalExtractionPerSec = 0;
        planetConfig.PlanetInfo.planetEarnedSoFar = 0;
        planetConfig.PlanetInfo.stopTime = 0;
        planetConfig.PlanetInfo.multipliedCount = 0;
        planetConfig.PlanetInfo.planetBoostMultiplier = 1;
        planetConfig.PlanetInfo.planetBoosterList = new List<PlanetInfo.PlanetBooster>();
        if (planetConfig.PlanetInfo.planetId == 0)
        {
            planetConfig.PlanetInfo.planetLocked = false;
        }
    }

    private void ResetPlanetMines(BusinessScriptable business)
    {
        // Mine 0 starts with one unit and the rest with none; cost, capacity and speed come from
        // constant arrays read by mine position, so each of those arrays must be at least as long
        // as the mine array.
        int specialMineIndex = 0;
        for (int i = 0; i < business.business.Length; i++)
        {
            if (i == 0)
            {
                business.business[i].baseAmount = 1;
            }
            else
            {
                business.business[i].baseAmount = 0;
            }
            business.business[i].costPerCycle = DiggerJConstants.Constants.mineUnlockCosts[i];
            business.business[i].capacity = DiggerJConstants.Constants.mineCapacity[i];
            business.business[i].mineSpeedPerSec = DiggerJConstants.Constants.mineMiningSpeed[i];
            business.business[i].miners = 1;
            business.business[i].automatic = false;
            business.business[i].costForNext = 0;
            business.business[i].shaftProfit = 0;
            business.business[i].numCanAfford = 0;
            business.business[i].shaftManagerOn = false;
            business.business[i].booster = Business.ManagerType.None;
            business.business[i].bonusLevel = Business.BonusLevel.Ten;

            // The special-mine index list is walked in step with i and moves to its next entry at
            // each match, so its entries must be in ascending order; unlock cost is read by that
            // running count but unlock time by mine position.
            if (i == DiggerJConstants.Constants.specialMineIndexes[specialMineIndex])
            {
                business.business[i].specialMine = true;
                business.business[i].specialMineUnlocked = false;
                business.business[i].unlockStartTime = 0;
                business.business[i].specialMineUnlockCost = DiggerJConstants.Constants.specialMineCosts[specialMineIndex];
                business.business[i].specialMineUnlockTimeLeft = Constants.specialMinesUnlockTime[i];
                specialMineIndex++;
            }
        }
    }
}
