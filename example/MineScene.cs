// The idle mining game's scenes: `loader` (SceneLoader and its bar, then `mine`) and `mine` (the
// controller and HUD, the planets from src/Resources/Planets.json, the shaft template the
// controller clones, the launch pad and its rockets, the Odee, the intro rocket and pod, and the
// popup prefabs PopupService loads).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ProgressBar;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    /// <summary>
    /// Host's constructor loads scenes by these names, and BuildLoader looks up the build index of
    /// "mine" by name.
    /// </summary>
    public const string Mine = "mine";
    public const string Loader = "loader";

    /// <summary>
    /// The loader canvas's SceneLoader is pointed at the mine scene's build index, so that is the
    /// scene it moves on to.
    /// </summary>
    static void BuildLoader()
    {
        Transform canvas = Kit.Make("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
        SceneLoader loader = Kit.Add<SceneLoader>(canvas, "Loader");
        Fill(loader, "progressBar text logo bg bgLandscape");
        // m_AttachedText lives on the progress bar object, not on the loader. Its Percent text
        // goes under the progressBar child that Fill just made.
        Kit.Set(loader.progressBar, "m_AttachedText", Kit.Text(canvas, "Loader/progressBar/Percent"));
        loader.scene = EngineHost.BuildIndex(Mine);
    }

    // Each named Inspector field of c gets a child named after it holding what the field takes.
    static T Fill<T>(T c, string fields) where T : Component
    {
        // Field names are split on single spaces. For example, "progressBar text" gives children
        // "progressBar" and "text", each reused if it already exists.
        foreach (string name in fields.Split(' '))
        {
            Type type = Kit.Field(c.GetType(), name).FieldType;
            // The order of checks matters. Text and Button are Components too, but they need
            // Kit.Text and Kit.Button (which adds an Image), so they are tested before the general
            // Component case. Transform fields take the child's own transform. Any other type
            // throws ArgumentException naming the field.
            object part = type == typeof(GameObject) ? Kit.Make(c.transform, name)
                : type == typeof(Text) ? Kit.Text(c.transform, name)
                : type == typeof(Button) ? (object)Kit.Button(c.transform, name)
                : typeof(Transform).IsAssignableFrom(type) ? Kit.Make(c.transform, name).transform
                : typeof(Component).IsAssignableFrom(type) ? Kit.Make(c.transform, name, type).GetComponent(type)
                : throw new ArgumentException(name);
            Kit.Set(c, name, part);
        }
        return c;
    }

    // A button whose click calls target's method, as wired in the Inspector.
    static Button Wired(Transform parent, string path, Object target, string method)
    {
        Button b = Kit.Button(parent, path);
        EngineHost.Wire(b.onClick, target, method);
        return b;
    }

    // A popup prefab (a RectTransform root with the popup, its listed fields filled) under
    // Resources "Prefabs/Gui/Popups/" + path.
    static void Popup<T>(string path, string fields, Action<T> more = null) where T : Component
    {
        // Kit.Prefab names the prefab after the last path segment. The RectTransform is added
        // before Fill, so every child Kit.Make creates under this root gets a RectTransform too.
        Kit.Prefab("Prefabs/Gui/Popups/" + path, go =>
        {
            go.AddComponent<RectTransform>();
            T popup = Fill(go.AddComponent<T>(), fields);
            if (more != null)
            {
                // Runs after Fill, so the callback can read the filled fields with Kit.Get.
                more(popup);
            }
        });
    }

    // An object drawn by frame animations: a mesh and its renderer.
    static GameObject Mesh(Transform parent, string path, params Type[] more)
    {
        // MeshFilter and MeshRenderer go first, then the extra components; Kit.Make skips any
        // component already present.
        return Kit.Make(parent, path, new[] { typeof(MeshFilter), typeof(MeshRenderer) }.Concat(more).ToArray());
    }

    static AudioSource Source(GameObject go, string clip)
    {
        // Each call adds another AudioSource. Objects given two clips, such as the launch pad,
        // carry two sources in call order.
        AudioSource source = go.AddComponent<AudioSource>();
        // Off, so the clip waits to be played; the intro rocket's engine turns it back on.
        source.playOnAwake = false;
        // Kit.Clip loads from Resources "audio/" + name.
        source.clip = Kit.Clip(clip);
        return source;
    }

    static void BuildMine()
    {
        // Prefabs and popups are registered before any scene root is made.
        MinePrefabs();
        BuildMinePopups();
        foreach (string clip in new[] { "mouse_left_click", "error", "ui_button_back", "ui_button_release", "sfx_asset_buy", "sfx_transition" })
        {
            // Each clip is registered under its bare name, so it can be loaded without the
            // "audio/" prefix Kit.Clip uses.
            EngineHost.RegisterResource(clip, Kit.Clip(clip));
        }
        Kit.Make("AnimManager", typeof(AnimManager));
        // GameController finds this object by the name "System" further down, so this root must
        // exist first and keep that name.
        Kit.Make("System", typeof(AudioSource), typeof(SoundManager)).GetComponent<AudioSource>().playOnAwake = false;
        AudioManager audio = Kit.Make("AudioManager").AddComponent<AudioManager>();
        Kit.Set(audio, "m_AudioMixer", new AudioMixer { name = "Master" });
        // Kit.Set returns the Sound it changed, which lets Select map each clip name straight to a
        // Sound with its private clip set.
        Kit.Set(audio, "_sounds", new[] { "UI_TextBubble_Foe_01", "Building_Rotate_LP_01", "Building_Place_01", "Droid_Collected_01" }
            .Select(n => Kit.Set(new Sound(), "clip", Kit.Clip(n))).ToArray());
        Kit.Make("AdsController", typeof(AdsController));
        Library library = Kit.Make("Library", typeof(Library)).GetComponent<Library>();
        // The shadow prefab gets an "image" mesh child.
        library.shadow = EngineHost.Prefab("shadow");
        Mesh(library.shadow.transform, "image");
        library.rocketLand = Kit.Clip("rocketLand");
        library.getInChopaaSFX = Kit.Clip("getInChopaa");
        Kit.Make("Ground");
        // The robot game's manager, whose sound the launch pad (a Building) plays through; its SaveLoad
        // loads the robot game's player data at Start, setting its volumes in the mixer.
        GameObject manager = Kit.Make("GameManager", typeof(AudioSource));
        // Kit.Make already added one AudioSource, so GameManager's object ends up with two.
        manager.AddComponent<AudioSource>();
        manager.AddComponent<SaveLoad>().mixer = new AudioMixer();
        manager.AddComponent<GameManager>().isIntro = true;

        // The planets: the data file's PlanetInfos, each in a config asset with its mines' asset.
        List<PlanetConfigurator> configs = JsonHelper.FromJson<PlanetInfo>(Resources.Load<TextAsset>("Planets").text).Select(info =>
        {
            BusinessScriptable mines = ScriptableObject.CreateInstance<BusinessScriptable>();
            mines.business = info.businessConfig;
            // Passing true to Activator.CreateInstance allows a non-public constructor.
            PlanetConfigurator config = (PlanetConfigurator)Activator.CreateInstance(typeof(PlanetConfigurator), true);
            config.name = info.name;
            config.PlanetInfo = info;
            config.businessConfig = mines;
            // Sprites are looked up as "art/" + planet name + suffix. For example, a planet named
            // A uses "art/AGround", "art/AUnderGround" and "art/ASky".
            config.ground = Kit.Sprite(info.name + "Ground");
            config.underGround = Kit.Sprite(info.name + "UnderGround");
            config.sky = Kit.Sprite(info.name + "Sky");
            // Unity wakes a loaded asset once its fields are read.
            typeof(PlanetConfigurator).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(config, null);
            return config;
        }).ToList();
        PlanetController planets = Kit.Make("Planets").AddComponent<PlanetController>();
        Kit.Set(planets, "m_PlanetConfigs", configs);
        Kit.Set(planets, "m_DefaultPlanet", configs[0]);
        // One button per config, in config order, so planetButtons[i] matches m_PlanetConfigs[i].
        // Each is named after its planet and shows its sprite.
        Kit.Set(planets, "planetButtons", configs.Select(c =>
        {
            Button b = Kit.Button(planets.transform, c.PlanetInfo.name);
            b.image.sprite = Kit.Sprite(c.PlanetInfo.name);
            b.gameObject.AddComponent<Planet>();
            return b;
        }).ToArray());

        // The controller, platform utilities and menu controller share one object, and their
        // cross-references are set by hand in both directions.
        GameObject controller = Kit.Make("GameController");
        GameController game = controller.AddComponent<GameController>();
        PlatformUtils platform = controller.AddComponent<PlatformUtils>();
        MenuItemController menu = controller.AddComponent<MenuItemController>();
        menu.planetConfigs = configs;
        platform.gameController = game;
        game.platformUtils = platform;
        game.soundManager = GameObject.Find("System").GetComponent<SoundManager>();

        // The HUD and the popup layer.
        Transform canvas = Kit.Make("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
        // RootView's popupContainer and viewContainer become children of the canvas.
        Fill(canvas.gameObject.AddComponent<RootView>(), "popupContainer viewContainer");
        HighGUI gui = Kit.Add<HighGUI>(canvas, "HUD");
        gui.gameController = game;
        gui.menuItemController = menu;
        game.gui = gui;
        Fill(gui, "totalText totalTextSuffix totalExtractionPerSecText totalCashMultiplier idleCashMultiplier diamondText mask maskConfirm welcomeback "
            + "notification confirmSmall menuButtonOpen totalCashButton idleCashButton shopButton nextMineTutorial nextMineIndicator blowUpTutorial");
        // The field takes the GameObject of a button whose click calls gui's OpenMenu.
        Kit.Set(gui, "menuButton", Wired(gui.transform, "menuButton", gui, "OpenMenu").gameObject);
        Wired(gui.transform, "videoAdButton", gui, "OpenVideoad");
        Wired(gui.transform, "amountButton", game, "ChangeAmountMultiplier");
        Kit.Text(gui.transform, "nextMineTutorial/Text", "Swipe to the next mine!");
        // Each of these was made by Fill above; Find on gui.transform would return null for any
        // other name. Deactivated, they are skipped by Host commands until game code shows them.
        foreach (string hidden in new[] { "notification", "mask", "menuButtonOpen", "nextMineTutorial", "nextMineIndicator", "blowUpTutorial" })
        {
            gui.transform.Find(hidden).gameObject.SetActive(false);
        }
        foreach (string child in new[] { "Title", "Subtitle" })
        {
            // Created under the notification even though it is already inactive, so they appear
            // once it is shown.
            Kit.Text(gui.notification.transform, child);
        }
        Kit.Make(gui.notification.transform, "ItemImg", typeof(Image));
        // The HUD's coin icon is a mesh animated as a gold coin.
        Mesh(gui.transform, "coinIcon", typeof(OointahAnimator)).GetComponent<OointahAnimator>().type = OointahAnimator.animationType.goldCoin;
        Kit.Set(game, "bonusLevels", Kit.Make("BonusLevel", typeof(BonusLevelController)).GetComponent<BonusLevelController>());
        Kit.Text(gui.confirmSmall.transform, "Title");
        Kit.Text(gui.confirmSmall.transform, "Container/Subtext");
        Kit.Button(gui.confirmSmall.transform, "OkBtn");
        Kit.Button(gui.confirmSmall.transform, "YesBtn");
        Wired(gui.confirmSmall.transform, "NoBtn", gui, "CloseConfirm");
        // Each layer is a root object with a SpriteRenderer, passed to the gui field of the same
        // name.
        foreach (string layer in new[] { "underground", "ground", "sky" })
        {
            Kit.Set(gui, layer, Kit.Make(layer, typeof(SpriteRenderer)));
        }

        // The mine panel: the launch pad's panel at index 0, then the shafts the controller adds.
        BusinessPanelController panel = Kit.Add<BusinessPanelController>(canvas, "Mines");
        Kit.Set(panel, "gameController", game);
        LaunchPadController padPanel = Fill(Kit.Add<LaunchPadController>(panel.transform, "LaunchPadPanel"), "launchPadUpgradePanel launchPadMaxLevelPanel "
            + "launchPadAlert launchUpgradeTutorial waitForRocketTutorial launchPadUpgradeCostText launchPadUpgradeCostSuffixText upgradeButton "
            + "amountMultiplierText launchPadAmountBar launchPadButtonText");
        Kit.Text(padPanel.transform, "waitForRocketTutorial/Text", "Wait for the rocket!");
        Kit.Text(padPanel.transform, "launchUpgradeTutorial/Text", "Upgrade the launch pad!");
        foreach (string hidden in new[] { "launchPadMaxLevelPanel", "launchPadAlert", "launchUpgradeTutorial", "waitForRocketTutorial" })
        {
            padPanel.transform.Find(hidden).gameObject.SetActive(false);
        }
        // The list holds a single info button made under the pad panel.
        Kit.Set(padPanel, "showPopupButtons", new List<Button> { Kit.Button(padPanel.transform, "infoButton") });
        BongTimerUI toke = Fill(Kit.Add<BongTimerUI>(canvas, "Toke"), "startBtn startBtn2 progressBar bongActive bongCooldown bongReady cooldown cloud helpText timeLabel");
        // cloud is a GameObject field, so its Image is added here rather than by Fill.
        toke.cloud.AddComponent<Image>();
        toke.helpText.text = "tap to toke!\ntap again before time runs out!";
        // Only bongReady's view stays active among these states at start.
        foreach (GameObject idle in new[] { toke.bongActive, toke.bongCooldown, toke.cooldown })
        {
            idle.SetActive(false);
        }
        toke.gameController = game;
        BottomUI bottom = Fill(Kit.Add<BottomUI>(canvas, "BottomBar"), "launchpadButton shaftButton nextButton previousButton");

        // The world: the launch pad with its rockets, the Odee's walk, the intro and the pod.
        GameObject padObject = Kit.Make("LaunchPad");
        LaunchPad pad = padObject.AddComponent<LaunchPad>();
        Source(padObject, "rocketTakeOff");
        Source(padObject, "rocketLand");
        pad.buildingBase = Mesh(pad.transform, "base");
        pad.buildingTop = Mesh(pad.transform, "top");
        // The collider is what Host's "click LaunchPad/quad" needs, since a click without a Button
        // sends OnMouseDown to an enabled Collider2D.
        pad.quad = Kit.Make(pad.transform, "quad", typeof(BoxCollider2D));
        Kit.Set(pad, "manager", manager.GetComponent<GameManager>());
        Fill(pad, "launchPadProfitPanel");
        // The label goes under the panel child that Fill made on the previous line.
        Kit.Set(pad, "launchPadProfitLabel", Kit.Text(pad.transform, "launchPadProfitPanel/label"));
        Kit.Set(pad, "gameController", game);
        Transform flight = Kit.Make(pad.transform, "Rocket_Flight", typeof(FlyingRocket)).transform;
        Source(flight.gameObject, "rocketFlight");
        Mesh(flight, "base");
        LandingRocket landing = Kit.Make(pad.transform, "LandingRocket", typeof(LandingRocket)).GetComponent<LandingRocket>();
        Mesh(landing.transform, "base");
        // The landing rocket starts 2 units above the pad in local space.
        landing.transform.localPosition = new Vector3(0f, 2f, 0f);
        Kit.Set(landing, "launchPad", pad);
        LaunchPadTimerController timer = Fill(Kit.Add<LaunchPadTimerController>(pad.transform, "Timer"), "progress light");
        OdeeController odee = Mesh(Kit.Make("OdeeContainer").transform, "Odee", typeof(OdeeController)).GetComponent<OdeeController>();
        Fill(odee, "odeeProfitPanel");
        Kit.Set(odee, "odeeProfitLabel", Kit.Text(odee.transform, "odeeProfitPanel/label"));
        Kit.Set(odee, "gameController", game);
        // The Odee starts at local x -3400 inside its container.
        odee.transform.localPosition = new Vector3(-3400f, 0f, 0f);
        GameObject intro = Kit.Make("IntroRocket", typeof(IntroRocket));
        // The only AudioSource in this scene set to play on awake.
        Source(intro, "rocketEngine").playOnAwake = true;
        Mesh(intro.transform, "base");
        // A null parent makes the pod a root object.
        GameObject podObject = Mesh(null, "pod", typeof(Pod));
        Source(podObject, "podLand");
        Source(podObject, "podEngine");
        // The character root's private field points at its Trump child, made on the same path.
        Kit.Set(Kit.Make("Character", typeof(CharParentController)).GetComponent<CharParentController>(), "m_TrumpCharParent", Kit.Make("Character/Trump"));

        // Each entry sets the GameController field of the same name. The shaft template is built
        // here, as a prefab, when ShaftPrefab is called for the businessPrefab entry.
        foreach (var part in new Dictionary<string, object> { { "planetController", planets }, { "businessPrefab", ShaftPrefab() }, { "businessContainer", panel.transform },
            { "businessPanel", panel }, { "bottomUI", bottom }, { "launchPad", pad }, { "launchPadController", padPanel }, { "launchPadTimer", timer },
            { "landingRocket", landing }, { "odee", odee }, { "introRocket", intro }, { "pod", podObject.GetComponent<Pod>() } })
        {
            Kit.Set(game, part.Key, part.Value);
        }
    }

    // One shaft: locked, unlocked, special-mine and timer views, its drill bot template, the
    // three bosses, the building and the tutorial hints.
    static BusinessUI ShaftPrefab()
    {
        // The template the controller clones for each shaft. Its root has a RectTransform, so all
        // children made under it do too.
        GameObject go = EngineHost.Prefab("Shaft");
        go.AddComponent<RectTransform>();
        BusinessUI shaft = Fill(go.AddComponent<BusinessUI>(), "locked unlocked specialMine timerContainer bossTutorial mineTutorial drillerTutorial");
        Transform locked = shaft.locked.transform, unlocked = shaft.unlocked.transform;
        // These views are the children Fill made for the specialMine and timerContainer fields,
        // found by name.
        Transform special = go.transform.Find("specialMine"), timerView = go.transform.Find("timerContainer");
        Kit.Text(go.transform, "drillerTutorial/bubble/bg/Text", "Tap the Drill Bot!");
        Kit.Text(go.transform, "mineTutorial/Text", "Upgrade your mine!");
        Kit.Text(go.transform, "bossTutorial/Text", "Hire a boss!");
        // The tutorial bubbles start hidden. Their texts were made first, so the nested paths
        // already exist.
        foreach (string hidden in new[] { "bossTutorial", "mineTutorial", "drillerTutorial" })
        {
            go.transform.Find(hidden).gameObject.SetActive(false);
        }
        foreach (string name in new[] { "nameLabel", "buyTextLocked" })
        {
            Kit.Set(shaft, name, Kit.Text(locked, name));
        }
        Kit.Set(shaft, "buyBtn2", Kit.Button(locked, "buyBtn2"));
        Kit.Set(shaft, "moneyBagImage", Kit.Make(locked, "moneyBagImage", typeof(Image)).GetComponent<Image>());
        Kit.Set(shaft, "glintContainer", Kit.Make(locked, "glintContainer"));
        // Kit.Make reuses glintContainer from the line above and makes glint inside it.
        Kit.Set(shaft, "glint", Kit.Make(locked, "glintContainer/glint"));
        foreach (string name in new[] { "currentMineLabel", "currentAmtLabel", "profitLabel", "buyAmtText", "buyText", "buySuffixText", "timeLabel" })
        {
            Kit.Set(shaft, name, Kit.Text(unlocked, name));
        }
        foreach (string name in new[] { "mineUpgradePanel", "mineMaxLevelPanel", "bossButtonImage", "cashImage", "shaftProfitPanel" })
        {
            Kit.Set(shaft, name, Kit.Make(unlocked, name));
        }
        // A shaft starts below max level, so only the upgrade panel shows.
        unlocked.Find("mineMaxLevelPanel").gameObject.SetActive(false);
        // The label goes under the shaftProfitPanel the loop above made.
        Kit.Set(shaft, "profitPerShaftLabel", Kit.Text(unlocked, "shaftProfitPanel/label"));
        Kit.Set(shaft, "buyBtn", Kit.Button(unlocked, "buyBtn"));
        Kit.Set(shaft, "getBossButton", Kit.Button(unlocked, "getBossButton"));
        Kit.Set(shaft, "shaftButtons", new List<Button> { Kit.Button(unlocked, "shaftButton") });
        Kit.Set(shaft, "amountBar", Kit.Make(unlocked, "amountBar", typeof(ProgressBarBehaviour)).GetComponent<ProgressBarBehaviour>());
        AnimBuilding building = Mesh(unlocked, "building", typeof(AnimBuilding), typeof(DesertTheme_Anim), typeof(IceTheme_Anim)).GetComponent<AnimBuilding>();
        // Both theme animations sit on the same object, ordered desert, then ice.
        Kit.Set(building, "themes", new Anim[] { building.GetComponent<DesertTheme_Anim>(), building.GetComponent<IceTheme_Anim>() });
        Kit.Set(shaft, "animBuilding", building);
        // Makes boss1 to boss3 with bossNum 0 to 2; for example, boss2 gets bossNum 1. Each boss
        // has a collider and its own stun sound.
        for (int i = 1; i <= 3; i++)
        {
            GameObject boss = Mesh(unlocked, "boss" + i, typeof(ShaftManagerController), typeof(BoxCollider2D));
            Source(boss, "bossStun");
            boss.GetComponent<ShaftManagerController>().bossNum = i - 1;
            Kit.Set(shaft, "boss" + i, boss);
        }
        // Kit.Make creates the intermediate "bots" object on the way to the drill bot.
        DrillButtController bot = Mesh(unlocked, "bots/drillButt", typeof(DrillButtController), typeof(BoxCollider2D)).GetComponent<DrillButtController>();
        Kit.Set(bot, "businessUi", shaft);
        Kit.Set(bot, "drillButtProfitPanel", Kit.Make(bot.transform, "profitPanel"));
        Kit.Set(bot, "drillButtProfiText", Kit.Text(bot.transform, "profitPanel/label"));
        Kit.Set(bot, "particleContainer", Kit.Make(bot.transform, "particles"));
        Kit.Set(shaft, "drillButt", bot);
        Kit.Set(shaft, "specialMineButton", Kit.Button(special, "specialMineButton"));
        Kit.Set(shaft, "specialMineCostText", Kit.Text(special, "specialMineCostText"));
        // The special view has its own moneyBagImage child, separate from the locked view's child
        // of the same name.
        Kit.Set(shaft, "specialMineMoneyBagImage", Kit.Make(special, "moneyBagImage", typeof(Image)).GetComponent<Image>());
        Kit.Set(shaft, "timeLeftToUnlockText", Kit.Text(timerView, "timeLeftToUnlockText"));
        Kit.Set(shaft, "watchAdButton", Kit.Button(timerView, "watchAdButton"));
        Button coinButton = Kit.Button(timerView, "buySpecialMineWithCoinButton");
        // Pressed and disabled states use the coin button art; the normal sprite is left as is.
        coinButton.spriteState = new SpriteState { pressedSprite = Kit.Sprite("coinButton"), disabledSprite = Kit.Sprite("coinButtonOff") };
        Kit.Set(shaft, "buySpecialMineWithCoinButton", coinButton);
        Kit.Set(shaft, "buySpecialMineWithCoinText", Kit.Text(coinButton.transform, "price"));
        // The order is on, then off.
        Kit.Set(shaft, "moneyBagSprites", new[] { Kit.Sprite("moneyBag"), Kit.Sprite("moneyBagOff") });
        return shaft;
    }

    static void MinePrefabs()
    {
        // Registers the dust effect and stat row prefabs, then the popups that are not part of the
        // store.
        Kit.Prefab("Prefabs/Particle Effects/DustParticle", go => go.AddComponent<ParticleSystem>());
        Kit.Prefab("Prefabs/Gui/Items/MineStatItem", go => Fill(go.AddComponent<MineStatItem>(), "mineIndexText mineEarnedAmounText mineEarnedAmounSuffixText"));
        Popup<AlertPopup>("AlertPopup", "alertText okayButton okayButton2 trumpCrying trumpAngry trumpFYou", p =>
        {
            // The okay texts go on children named "Text" under the two buttons Fill made.
            Kit.Set(p, "okayText", Kit.Text(p.transform, "okayButton/Text"));
            Kit.Set(p, "okayText2", Kit.Text(p.transform, "okayButton2/Text"));
        });
        // The info popup starts showing the upgrade panel, with its max-level panel hidden.
        Popup<MineInfoPopup>("MineInfoPopup", "mineUpgradePanel mineMaxLevelPanel mineIndexText progressBarAmount mineLeveText mineCoinUpgradeText "
            + "mineLevelUpgradeCostText mineLevelUpgradeCostSuffixText upgradeButton mineUpgradeAmountText extractPerSecText extractPerSecUpgradeText "
            + "drillbotCountText drillbotCountUpgradeText drillbotFlySpeedText drillbotFlySpeedUpgradeText drillbotCapacityText drillbotCapacityUpgradeText "
            + "drillbotExtractPerSecText drillbotExtractPerSecUpgradeText okButton", p => p.transform.Find("mineMaxLevelPanel").gameObject.SetActive(false));
        Popup<HireManagerPopup>("HireManagerPopup", "mineIndexText descriptionText watchVideoText managerCostText1 managerCostSuffixText1 managerCostText2 "
            + "managerCostSuffixText2 managerCostText3 managerCostSuffixText3 buyButton1 buyButton2 buyButton3 swapButton1 swapButton2 swapButton3 cancelButton");
        Popup<LaunchPadInfoPopup>("LaunchPadInfoPopup", "launchPadTab", p =>
        {
            // Fill gave the launchPadTab child a LaunchPadTabController, so GetComponent finds it.
            // Fill returns that controller, which lets the chain hide its max-level panel.
            Fill(p.transform.Find("launchPadTab").GetComponent<LaunchPadTabController>(), "launchPadUpgradePanel launchPadMaxLevelPanel launchPadLeveText "
                + "progressBarAmount launchPadCoinUpgradeText launchPadLevelUpgradeCostText launchLevelUpgradeCostSuffixText upgradeButton "
                + "launchPadUpgradeAmountText rocketCapacityText rocketCapacityUpgradeText TotalTransportText TotalTransportUpgradeText rocketLoadPerSecText "
                + "rocketLoadPerSecUpgradeText rocketSpeedText rocketSpeedUpgradeText okButton").transform.Find("launchPadMaxLevelPanel").gameObject.SetActive(false);
        });
        Popup<WelcomeBackPopup>("WelcomeBackPopup", "planetNameText timeAwayText earningWhileOfflineText earningWhileOfflineSuffixText okButton doubleEarningsButton");
        Popup<ToolBoxMenuPopup>("Menu/ToolBoxMenuPopup", "yourStatesButton blowupButton helpButton galaxyMapButton closeButton testPopupButton storeButton "
            + "audioOnOffToggle m_SFXOnOffToggle", p =>
            {
                foreach (string name in new[] { "audioOnOffToggle", "m_SFXOnOffToggle" })
                {
                    Transform t = p.transform.Find(name);
                    t.gameObject.AddComponent<RectTransform>();
                    // Fill already put an AnimatedTextToggle on each of these children; here the
                    // toggle's own parts are filled.
                    AnimatedTextToggle toggle = Fill(t.GetComponent<AnimatedTextToggle>(), "text1 text2 toggle circleToggleRect");
                    ((Text)Kit.Get(toggle, "text1")).text = "ON";
                    ((Text)Kit.Get(toggle, "text2")).text = "OFF";
                    // The music toggle drives "musicVolume" and the SFX toggle drives "sfxVolume".
                    Kit.Set(t.GetComponent<AnimatedTextToggle>(), "m_ExpositParameterName", name == "audioOnOffToggle" ? "musicVolume" : "sfxVolume");
                }
            });
        Popup<TestPopup>("Menu/TestPopup", "closeButton addTotalCashButton addTotalCoinButton resetButton minesIdleCashText launchPadIdleCashText");
        Popup<StatsPopup>("Menu/StatsPopup", "ContentRoot okButton planetNameText m_TotalExtractionText m_TotalSippingText");
        Popup<VideoAdPopup>("Menu/VideoAdPopup", "watchButton closeButton titleText contentText bonusText");
        Popup<ConfirmPrivacyPopup>("Menu/ConfirmPrivacyPopup", "termsButton privacyButton agreeButton");
        Popup<BlowUpPopup>("Menu/BlowUpPopup", "popupContainer planetDetailsContainer ContentRoot closeButton", p =>
        {
            // The details sit under planetDetailsContainer, which is hidden below, so the popup
            // opens on the planet list.
            Kit.Set(p, "planetBlowUpDetails", Fill(Kit.Add<PlanetBlowUpDetails>(p.transform, "planetDetailsContainer/details"), "planetImage planetNameText "
                + "multiplierBeforeText multiplierAfterText blowUpCostText blowUpPanel maxLevelPanel blowUpButton backButton"));
            p.transform.Find("planetDetailsContainer").gameObject.SetActive(false);
            // The list index is i - 1, so Planet1 is item 0. Each row is filled with its own parts
            // under popupContainer.
            Kit.Set(p, "planetBlowUpItemList", Enumerable.Range(1, PlanetCount).Select(i => Fill(Kit.Add<PlanetBlowUpItem>(p.transform, "popupContainer/Planet" + i),
                "itemContent lockedImage buttonStateImage planetImage planetNameText idleCashText incomeMultiplierText blowUpButton planetButton")).ToList());
            // Each row's details start closed: its planet button opens them.
            foreach (Transform row in p.transform.Find("popupContainer"))
            {
                // The only children of popupContainer are the five Planet rows added above, so
                // each row's content is hidden.
                row.Find("itemContent").gameObject.SetActive(false);
            }
        });
    }
}
