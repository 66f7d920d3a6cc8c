/*
 * Plain serializable containers describing levels. LevelData holds one level's settings, its list
 * of buildings (each BuildingProperties may carry LaunchPadProperties) and its animation entries,
 * while levelInfo is a shorter summary with a level name, thumbnail and priority. No type here has
 * methods, so every value comes from whatever code fills the fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class LevelData{
	public string title;
	public string goalText;
	public string goalText2;
	public float time;
	public int targetScore;
	public int goal;
	public float startPoint;
	public int sky;
	public int ground;
	public int underground;
	public int core;
	public float planetSize;
	public int trees;
	/// <summary>
	/// Field initializers set these to 400 and 140 when an instance is constructed; loaded data
	/// that includes the field overrides them.
	/// </summary>
	public int treeDensity=400;
	public int treeDistance=140;
	public int hills;
	public List<BuildingProperties> buildingProperties;
	
	public List<AnimProperties> animProperties;
	public List<int> inactiveUI;
	public List<bool> spinnerPrizes;
	public string leaderboardNames1;
	public string leaderboardNames2;
	public string leaderboardNames3;
	public int[] rewards;
	public bool isPreset;
	public ObscuredInt[] presets;
}

[Serializable]
public class levelInfo{
	public string levelName;
	public string title;
	public string goalText;
	public float time;
	/// <summary>
	/// The target score is an ObscuredLong here, whereas LevelData keeps it as a plain int.
	/// </summary>
	public ObscuredLong targetScore;
	public int goal;
	public string thumbnail;
	public string name1;
	public string name2;
	public string name3;
	public int priority;
}

[Serializable]
public class BuildingProperties{
	public bool isActive;
	public bool isAI;
	public bool hasPower;
	public float posx;
	public float posy;
	public int type;
	public int level;
	public int maxHealth;
	public int startHealth;
	public LaunchPadProperties launchPadProperties;
	public bool invincible;
}

[Serializable]
public class AnimProperties{
	public float rotPosition;
	public float yPos;
	public float zPos;
	public int index;
	/// <summary>
	/// Defaults to 1 rather than zero, so an entry loaded without a scale still renders at full
	/// size.
	/// </summary>
	public float scale=1;
}

[Serializable]
public class LaunchPadProperties{
	public int levelToLoad;
	public bool startWithRocket;
}
