/*
 * Asset holding one planet's data, configs and sprites. On Awake it points PlanetInfo's business
 * list at businessConfig's array.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(menuName = "CustomAsset/PlanetConfiguration", fileName = "PlanetConfiguration")]
public class PlanetConfigurator : ScriptableObject
{
  public PlanetInfo PlanetInfo;

  [Header("Business Configs and Planet Sprites"), Space]
  public BusinessScriptable businessConfig;
  public MineBaseAmontConfig mineBaseAmontConfig;
  public LaunchPadUpgradeConfig launchPadUpgradeConfig;
  public Sprite       ground;
  public Sprite       underGround;
  public Sprite       sky;
  
  private void Awake()
  {
    PlanetInfo.businessConfig = new Business[0];
    // This assigns the array reference itself, so changes made through either field show up in
    // both.
    PlanetInfo.businessConfig = businessConfig.business;
  }
}
