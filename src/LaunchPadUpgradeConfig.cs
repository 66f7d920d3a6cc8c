using UnityEngine;

/// <summary>
/// A planet's launch-pad upgrade asset, held by PlanetConfigurator; nothing reads it yet.
/// </summary>
public class LaunchPadUpgradeConfig : ScriptableObject
{
}
