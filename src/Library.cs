/*
 * The class has fields only and no behaviour. Each slot is filled in the inspector and read by
 * other scripts, so a slot left empty stays null at runtime, and renaming a field drops the
 * reference assigned to it.
 */
using UnityEngine;

/// <summary>
/// The scene's shared prefabs and sound clips, on the object "Library".
/// </summary>
public class Library : MonoBehaviour
{
    // Effects and helpers
    public GameObject toonFire03;
    public GameObject toonKrunch01;
    public GameObject toonBonk01;
    public GameObject toonBang03;
    public GameObject toonSplatt03;
    public GameObject toonBoom02;
    public GameObject moneyConfetti;
    public GameObject clickCircle;
    public GameObject mouseCursor;
    public GameObject shadow;

    // Sounds
    public AudioClip Building_Place_01SFX;
    /// <summary>
    /// The clips are only referenced here, and the scripts that read them decide how they're
    /// played.
    /// </summary>
    public AudioClip UI_Powerup_Jingle_LP_04SFX;
    public AudioClip UI_Collect_Resource_01SFX;
    public AudioClip UI_Energy_Full_01SFX;
    public AudioClip UI_Energy_Empty_01SFX;
    public AudioClip uiNoAccessSFX;
    public AudioClip LoadedSFX;
    public AudioClip OoomSFX;
    public AudioClip iLikeMoneySFX;
    public AudioClip moneySFX;
    public AudioClip SirenSFX;
    public AudioClip announcerScroteshotSFX;
    public AudioClip getInChopaaSFX;
    public AudioClip rocketLand;
}
