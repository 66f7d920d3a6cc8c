using UnityEngine;

/// <summary>
/// A planet's mine base-amount asset, held by PlanetConfigurator; nothing reads it yet.
/// </summary>
public class MineBaseAmontConfig : ScriptableObject
{
}
