/*
 * Awake stores this component in the static instance and then calls Awake2, which passes each
 * frame-set field through make. A field that already holds a set keeps it. An empty field gets a
 * new component of that set's type, added to this GameObject and initialized, so after Awake every
 * listed field refers to a set whose init has run.
 */
using UnityEngine;

/// <summary>
/// Holds one instance of each frame data set, built on this object; animated objects reach them
/// through instance.
/// </summary>
public class AnimManager : MonoBehaviour
{
    public static AnimManager instance;

    public Barracks_Anim barracks;
    public BloodSplat_Anim bloodSplat;
    public Bolt_Anim bolt;
    public BronzeCoin_Anim bronzeCoin;
    public Drillbutt_Anim drillbutt;
    public FenceBottom_Anim fenceBottom;
    public FenceTop_Anim fenceTop;
    public Gofu_Anim gofu;
    public GoldCoin_Anim goldCoin;
    public Hanger_Anim hanger;
    public Harvester_Anim harvester;
    public Itce_Anim itce;
    public LockerFlame_Anim lockerFlame;
    public Logo_Anim logo;
    public Madichin_Anim madichin;
    public MoneyConfetti_Anim moneyConfetti;
    public Odee_Anim odee;
    public OverlayPanel_Anim overlayPanel;
    public Pad_Anim pad;
    public Player_Anim player;
    public Pod_Anim pod;
    public Pound_Anim pound;
    public Power_Anim power;
    public PushBuzzer_Anim pushBuzzer;
    public RocketLanding_Anim rocketLanding;
    public Rockets_Anim rockets;
    public Rust_Anim rust;
    public SilverCoin_Anim silverCoin;
    public Studio_Anim studio;
    public SuperHero_Anim superHero;
    public Watu_Anim watu;
    public WideWall_Anim wideWall;

    void Awake()
    {
        // This is set before the sets are built. If a second AnimManager wakes, the static field
        // points at the later one.
        instance = this;
        Awake2();
    }

    /// <summary>
    /// Builds the sets that are still missing, so calling it again is safe.
    /// </summary>
    public void Awake2()
    {
        barracks = make(barracks);
        bloodSplat = make(bloodSplat);
        bolt = make(bolt);
        bronzeCoin = make(bronzeCoin);
        drillbutt = make(drillbutt);
        fenceBottom = make(fenceBottom);
        fenceTop = make(fenceTop);
        gofu = make(gofu);
        goldCoin = make(goldCoin);
        hanger = make(hanger);
        harvester = make(harvester);
        itce = make(itce);
        lockerFlame = make(lockerFlame);
        logo = make(logo);
        madichin = make(madichin);
        moneyConfetti = make(moneyConfetti);
        odee = make(odee);
        overlayPanel = make(overlayPanel);
        pad = make(pad);
        player = make(player);
        pod = make(pod);
        pound = make(pound);
        power = make(power);
        pushBuzzer = make(pushBuzzer);
        rocketLanding = make(rocketLanding);
        rockets = make(rockets);
        rust = make(rust);
        silverCoin = make(silverCoin);
        studio = make(studio);
        superHero = make(superHero);
        watu = make(watu);
        wideWall = make(wideWall);
    }

    /// <summary>
    /// Returns a non-null set untouched. Otherwise it adds the component and runs init before
    /// handing it back, so the field never holds an uninitialized set. Unity makes a destroyed
    /// component compare equal to null, so a destroyed set is replaced too.
    /// </summary>
    T make<T>(T set) where T : Anim
    {
        if (set != null)
        {
            return set;
        }
        set = gameObject.AddComponent<T>();
        set.init();
        return set;
    }
}
