// The `studio` scene: the side-view robot game - the managers on "GameManager", "Library", the robot, buildings,
// pickups, projectiles, the Nurses ship, logo, curtain and copyright, the options screen with its buttons wired as
// the scene saves them, and the Steam objects - and the prefabs Resources.Load asks for. Parts that only code starts
// are reached with `send` (Save, commenceLand ...).
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using PrimitivesPro.GameObjects;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Scene key that the host's scene registry maps to BuildStudio.
    /// </summary>
    public const string Studio = "studio";

    // A mesh object with a renderer whose material is a blank placeholder named after the art.
    static GameObject Art(Transform parent, string path, params Type[] more)
    {
        // The mesh filter gets no mesh here; callers that need one, like the robot arm, set
        // sharedMesh afterwards.
        GameObject go = Kit.Make(parent, path, more);
        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>().sharedMaterial = Kit.Material(go.name);
        return go;
    }

    /// <summary>
    /// Adds count separate AudioSources to one object and returns that same object, so the call can
    /// wrap Kit.Make; a count of 0 adds none.
    /// </summary>
    static GameObject Sources(GameObject go, int count)
    {
        for (int i = 0; i < count; i++)
        {
            go.AddComponent<AudioSource>();
        }
        return go;
    }

    static GameObject Asset(string name, params Type[] components)
    {
        // Starts from the host's prefab object registered under name, then adds each listed
        // component in the order given.
        GameObject go = EngineHost.Prefab(name);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    // A toon effect: a particle burst that plays its sound and removes itself.
    static GameObject Effect(string name)
    {
        // Builds on Asset, then adds ParticelSystemAutoDestroy with a one-clip sfx array whose
        // clip shares the effect's name.
        GameObject fx = Asset(name, typeof(ParticleSystem), typeof(AudioSource));
        fx.AddComponent<ParticelSystemAutoDestroy>().sfx = new[] { Kit.Clip(name) };
        return fx;
    }

    static GameObject Building<T>(string name, Vector3 at, params string[] parts) where T : Building
    {
        // Each building gets a box collider and three audio sources at the given position. It gets
        // a "quad" art child with its own collider, then one art child per part name.
        GameObject go = Sources(Kit.Make(name, typeof(BoxCollider2D)), 3);
        go.transform.position = at;
        Art(go.transform, "quad", typeof(BoxCollider2D));
        foreach (string p in parts)
        {
            Art(go.transform, p);
        }
        // T is added only after the children exist, so the two Find calls below can resolve them.
        T b = go.AddComponent<T>();
        // buildingBase stays null when parts holds no "base", though every call in this file
        // passes one; "quad" is always created above, so its Find cannot miss.
        b.buildingBase = go.transform.Find("base")?.gameObject;
        b.quad = go.transform.Find("quad").gameObject;
        return go;
    }

    static GameObject Pickup<T>(string name, float x) where T : Resource
    {
        // Pickups are top-level art with physics, tagged "resource" and placed at y 26; the
        // callers space them along x from -1 to 2 in steps of 0.5.
        GameObject go = Art(null, name, typeof(Rigidbody2D), typeof(BoxCollider2D));
        go.tag = "resource";
        go.transform.position = new Vector3(x, 26f, 0f);
        go.AddComponent<T>();
        return go;
    }

    static Button Wired(Transform parent, string path, OptionsMenu menu, string method, object arg = null, bool label = true)
    {
        // Makes the button, adds a "Text" child unless label is false, then wires onClick to the
        // named OptionsMenu method with arg.
        Button b = Kit.Button(parent, path);
        if (label)
        {
            Kit.Text(b.transform, "Text");
        }
        EngineHost.Wire(b.onClick, menu, method, arg);
        return b;
    }

    // A label that is also a button (the key and pad binding slots).
    static void Slot(Transform parent, string path, OptionsMenu menu, int index)
    {
        // One object is both the Text that shows a binding and the Button that picks it; a click
        // calls setKeyIndex with index as the binding slot.
        EngineHost.Wire(Kit.Make(parent, path, typeof(Text), typeof(Button)).GetComponent<Button>().onClick, menu, "setKeyIndex", index);
    }

    static void Labels(Transform parent, params string[] paths)
    {
        // Adds a Text at each path under parent.
        foreach (string p in paths)
        {
            Kit.Text(parent, p);
        }
    }

    static void BuildStudio()
    {
        foreach (string ground in new[] { "Dirt", "Sand", "Fauna", "Ice" })
        {
            for (int i = 1; i <= 4; i++)
            {
                // Four grounds with four clips each register 16 resources, under keys such as
                // "Audio/Footstep_Dirt_01".
                EngineHost.RegisterResource("Audio/Footstep_" + ground + "_0" + i, Kit.Clip("Footstep_" + ground + "_0" + i));
            }
        }
        // The empty builder leaves the Rewired prefab with nothing added.
        Kit.Prefab("Rewired Input Manager", p => { });
        Kit.Prefab("CurtainLayer", p =>
        {
            p.AddComponent<MeshRenderer>().sharedMaterial = Kit.Material("CurtainLayer");
            Art(p.transform, "Loading");
        });
        Kit.Prefab("ContentsObject", p => Kit.Text(p.transform, "Text"));
        GameObject camera = Kit.Make("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 25f, -10f);
        Kit.Make("AnimManager", typeof(AnimManager));

        Library library = Kit.Add<Library>(null, "Library");
        // toonFire03 is built with Asset, not Effect, so it gets no AudioSource or self-removal;
        // it has a second particle system, "Smoke PS", as a child.
        GameObject fire = Asset("toonFire03", typeof(ParticleSystem));
        Kit.Make(fire.transform, "Smoke PS", typeof(ParticleSystem));
        library.toonFire03 = fire;
        library.toonKrunch01 = Effect("toonKrunch01");
        library.toonBonk01 = Effect("toonBonk01");
        library.toonBang03 = Effect("toonBang03");
        library.toonSplatt03 = Effect("toonSplatt03");
        library.toonBoom02 = Effect("toonBoom02");
        library.moneyConfetti = Asset("moneyConfetti", typeof(MeshFilter), typeof(MeshRenderer), typeof(MoneyConfetti));
        library.clickCircle = Asset("clickCircle", typeof(MeshFilter), typeof(MeshRenderer), typeof(Ring), typeof(ClickCircle));
        library.mouseCursor = Asset("mouseCursor", typeof(MeshFilter), typeof(MeshRenderer));
        library.shadow = Asset("shadow", typeof(MeshFilter), typeof(MeshRenderer));
        // Each of the 14 clip names is also the name of the Library member that Kit.Set fills with
        // that clip.
        foreach (string clip in new[] { "Building_Place_01SFX", "UI_Powerup_Jingle_LP_04SFX", "UI_Collect_Resource_01SFX",
            "UI_Energy_Full_01SFX", "UI_Energy_Empty_01SFX", "uiNoAccessSFX", "LoadedSFX", "OoomSFX", "iLikeMoneySFX", "moneySFX",
            "SirenSFX", "announcerScroteshotSFX", "getInChopaaSFX", "rocketLand" })
        {
            Kit.Set(library, clip, Kit.Clip(clip));
        }

        // GameText runs its Start before the options screen and the copyright canvas read its texts.
        GameObject gm = Sources(Kit.Make("GameManager"), 2);
        Kit.Make("GameManager", typeof(GameManager), typeof(SaveLoad), typeof(GameText));
        gm.GetComponent<GameManager>().levelName = "";
        SaveLoad save = gm.GetComponent<SaveLoad>();
        // SaveLoad starts with a fresh mixer and empty key-binding and UI-preset arrays.
        save.mixer = new AudioMixer();
        save.droidKeys = new KeyCode[0];
        save.UIPresets = new ObscuredInt[0];
        // The twelve named SaveLoad string members all start as empty strings.
        foreach (string field in new[] { "droidbutton1", "droidbutton2", "droidbutton3", "droidbutton4", "droidbutton5", "spinnerButton",
            "stratCamButton", "hookButton", "flipDroids", "confirmButton", "cancelButton", "cameraButton" })
        {
            Kit.Set(save, field, "");
        }

        Kit.Make("TextManager", typeof(Canvas), typeof(TextManager));
        Kit.Make("Timer", typeof(Text), typeof(Timer));
        Art(null, "Cylinder");
        // The ground collider carries the "ground" tag.
        Kit.Make("Ground", typeof(BoxCollider2D)).tag = "ground";

        // The robot has five audio sources and starts at (0, 24.5), among the buildings placed
        // below.
        GameObject robot = Sources(Kit.Make("player", typeof(Rigidbody2D), typeof(BoxCollider2D)), 5);
        robot.tag = "Player";
        robot.transform.position = new Vector3(0f, 24.5f, 0f);
        Art(robot.transform, "dumbot4/body");
        Art(robot.transform, "dumbot4/hook");
        Art(robot.transform, "dumbot4/line2/line");
        // A four-vertex mesh, with every point and UV left at zero, becomes the arm image's shared
        // mesh.
        Mesh arm = new Mesh();
        arm.vertices = new Vector3[4];
        arm.uv = new Vector2[4];
        Art(robot.transform, "dumbot4/arm/image").GetComponent<MeshFilter>().sharedMesh = arm;
        GameObject hookObject = Art(robot.transform, "hook", typeof(BoxCollider2D), typeof(DistanceJoint2D), typeof(hook));
        // hookCheck's textures hold the hook material at index 0 and the magnet at index 1.
        hookCheck grab = hookObject.AddComponent<hookCheck>();
        grab.textures = new[] { Kit.Material("hook"), Kit.Material("magnet") };
        player robotScript = robot.AddComponent<player>();
        // The player's hook field points at the hookCheck component, not at the hook component on
        // the same object.
        robotScript.hook = grab;
        robotScript.dohSFX = Kit.Clip("dohSFX");
        robotScript.hookGrabSFX = Kit.Clip("hookGrabSFX");
        robotScript.hookImpactSFX = Kit.Clip("hookImpactSFX");
        // The rocket is a prefab whose PlayerRocket is linked to its own rocketShadow child.
        GameObject rocket = Asset("playerRocket", typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider2D), typeof(PlayerRocket));
        rocket.GetComponent<PlayerRocket>().shadow = Art(rocket.transform, "rocketShadow");
        robotScript.rocket = rocket;

        // Studio and Pound are placed on either side of the robot's start; the other buildings
        // follow further out.
        Building<Studio>("Studio", new Vector3(-2.66f, 24.7f, 0f), "base", "curvedSide");
        GameObject pound = Building<Pound>("Pound", new Vector3(4f, 24f, 0f), "base", "Middle", "leftAsset", "rightAsset");
        Pound poundScript = pound.GetComponent<Pound>();
        // Pound's side assets are linked by name to the parts Building just created.
        poundScript.leftAsset = pound.transform.Find("leftAsset").gameObject;
        poundScript.rightAsset = pound.transform.Find("rightAsset").gameObject;
        foreach (string side in new[] { "leftHammer", "rightHammer" })
        {
            // Each hammer links back to the Pound through myPound, and the Pound member named like
            // the side gets that hammer's Rigidbody2D, so each side is linked both ways.
            GameObject hammer = Kit.Make(pound.transform, side, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(PoundHammer));
            hammer.GetComponent<PoundHammer>().myPound = poundScript;
            Kit.Set(poundScript, side, hammer.GetComponent<Rigidbody2D>());
        }
        GameObject gofu = Building<Gofu>("Gofu", new Vector3(-6f, 23.2f, 0f), "base", "shield");
        Gofu placed = gofu.GetComponent<Gofu>();
        placed.shield = gofu.transform.Find("shield").gameObject;
        // Gofu begins already placed, with its goal set to its own position (-6, 23.2, 0).
        placed.placed = true;
        placed.goalPosition = gofu.transform.position;
        Building<Superhero>("Superhero", new Vector3(7.5f, 22.8f, 0f), "base", "leftBolt", "rightBolt");
        Building<WideWall>("WideWall", new Vector3(-9f, 22.2f, 0f), "base", "bolt");
        // These buildings receive their mesh filters through Kit.Set by member name, from separate
        // top-level art whose path starts with the building's name.
        Kit.Set(Kit.Add<BarrackBuilding>(null, "Barracks"), "baseFilter", Art(null, "Barracks/base").GetComponent<MeshFilter>());
        Kit.Set(Kit.Add<HangerBuilding>(null, "Hanger"), "baseFilter", Art(null, "Hanger/base").GetComponent<MeshFilter>());
        PowerBuilding power = Kit.Add<PowerBuilding>(null, "PowerPlant");
        Kit.Set(power, "baseFilter", Art(null, "PowerPlant/base").GetComponent<MeshFilter>());
        Kit.Set(power, "backBuildingFilter", Art(null, "PowerPlant/back").GetComponent<MeshFilter>());
        Kit.Set(Kit.Add<RustBuilding>(null, "Rust"), "baseFilter", Art(null, "Rust/base").GetComponent<MeshFilter>());
        WallBuilding wall = Kit.Add<WallBuilding>(null, "Wall");
        Kit.Set(wall, "baseFilter", Art(null, "Wall/base").GetComponent<MeshFilter>());
        Kit.Set(wall, "boltFilter", Art(null, "Wall/bolt").GetComponent<MeshFilter>());
        // The harvester's shadow is another top-level art object, not a child of it.
        Art(null, "Harvester", typeof(Harvester)).GetComponent<Harvester>().shadow = Art(null, "Harvester/shadow");
        Art(null, "LockerFlame", typeof(LockerFlame));
        // MoneyBagStudio carries a value of 2500000.
        Kit.Make("MoneyBag", typeof(MoneyBagStudio)).GetComponent<MoneyBagStudio>().value = 2500000;
        // The buzzer sits under the Pound with a building height of 1.
        Art(pound.transform, "PushBuzzer", typeof(PushBuzzer)).GetComponent<PushBuzzer>().buildingHeight = 1f;

        Pickup<Cash>("Cash", -1f);
        Pickup<BronzeCoin>("BronzeCoin", -0.5f);
        Pickup<SilverCoin>("SilverCoin", 0.5f);
        Pickup<GoldCoin>("GoldCoin", 1f);
        Pickup<ToxicBarrel>("ToxicBarrel", 1.5f);
        GameObject item = Pickup<Consumable>("Consumable", 2f);
        // The consumable's image is a SpriteRenderer child using the "consumables" material.
        Kit.Add<SpriteRenderer>(item.transform, "Image").sharedMaterial = Kit.Material("consumables");
        Consumable consumable = item.GetComponent<Consumable>();
        // spriteList holds 28 sprites, named "consumable0" to "consumable27".
        consumable.spriteList = new Sprite[28];
        for (int i = 0; i < consumable.spriteList.Length; i++)
        {
            consumable.spriteList[i] = Kit.Sprite("consumable" + i);
        }
        // Consumable carries a value of 1000000.
        consumable.value = 1000000;

        GameObject ship = Art(null, "Nurses", typeof(AudioSource), typeof(Nurses));
        // The ship starts at y 30, above the robot's 24.5, and its engine clip does not play on
        // awake.
        ship.transform.position = new Vector3(-2.956f, 30f, 4.98f);
        ship.GetComponent<AudioSource>().clip = Kit.Clip("nursesEngine");
        ship.GetComponent<AudioSource>().playOnAwake = false;
        GameObject logo = Art(null, "Logo", typeof(Logo));
        Art(logo.transform, "bg");
        Art(logo.transform, "shadow");
        Kit.Make("Curtain", typeof(Curtain));
        GameObject copyright = Kit.Make("CopyrightCanvas", typeof(Canvas), typeof(CopyrightCanvas));
        Labels(copyright.transform, "copyright", "PressToStart");

        GameObject projectile = Art(null, "Projectile", typeof(Projectile));
        // The three projectile kinds name the robot as spawnedBy; ScrapProjectile gets physics but
        // no spawnedBy.
        projectile.GetComponent<Projectile>().spawnedBy = robot;
        Art(null, "RustProjectile", typeof(RustProjectile)).GetComponent<Projectile>().spawnedBy = robot;
        Art(null, "RocketProjectile", typeof(RocketProjectile)).GetComponent<Projectile>().spawnedBy = robot;
        Art(null, "ScrapProjectile", typeof(Rigidbody2D), typeof(ScrapProjectile));
        Kit.Make("FPS", typeof(GUIText), typeof(fps));
        Kit.Make("GameText_double", typeof(GameText_double));
        // The key hint waits, disabled, for the code that shows it to call init.
        GameObject hint = Art(null, "OverlayPanel", typeof(RectTransform), typeof(OverlayPanel));
        hint.GetComponent<OverlayPanel>().enabled = false;
        Kit.Text(hint.transform, "Text");

        BuildOptionsScreen();

        Kit.Make("EventSystem", typeof(EventSystem));
        Kit.Make("SteamManager", typeof(SteamManager), typeof(SteamLeaderboard), typeof(SteamScript),
            typeof(SaveLoad).Assembly.GetType("SteamStatsAndAchievements"));
        Kit.Make("ControlManager", typeof(ControlManager));
    }

    static void BuildOptionsScreen()
    {
        // Every menu panel hangs under Canvas/Background of this screen, and OptionsMenu lives on
        // the screen object itself.
        GameObject screen = Kit.Make("OptionsScreen", typeof(AudioSource));
        Transform bg = Kit.Make(screen.transform, "Canvas/Background").transform;
        OptionsMenu menu = screen.AddComponent<OptionsMenu>();
        // Each panel is a child of Background with its own "Text" label.
        Func<string, GameObject> panel = name =>
        {
            GameObject p = Kit.Make(bg, name);
            Kit.Text(p.transform, "Text");
            return p;
        };

        // The studio main menu is in neither hide list at the end, so it is the menu left showing.
        menu.mainMenuStudio = panel("MainMenuStudio");
        Wired(menu.mainMenuStudio.transform, "ReturnToGame", menu, "togglePauseGame");
        Wired(menu.mainMenuStudio.transform, "QuitGame", menu, "changeMode", OptionsMenu.QUITGAME);
        Wired(menu.mainMenuStudio.transform, "Options", menu, "changeMode", OptionsMenu.OPTIONS);
        Wired(menu.mainMenuStudio.transform, "ResetChallenges", menu, "changeMode", OptionsMenu.RESETLEVELS);
        Wired(menu.mainMenuStudio.transform, "Achievements", menu, "showAchievements");
        // The in-challenge menu and the editor menu get the same four buttons and start hidden.
        foreach (string name in new[] { "MainMenu", "MainMenuEditor" })
        {
            GameObject m = panel(name);
            Wired(m.transform, "ReturnToGame", menu, "togglePauseGame");
            Wired(m.transform, "QuitChallenge", menu, "changeMode", OptionsMenu.QUITCHALLENGE);
            Wired(m.transform, "Options", menu, "changeMode", OptionsMenu.OPTIONS);
            Wired(m.transform, "Retry", menu, "changeMode", OptionsMenu.RETRYCHALLENGE);
            m.SetActive(false);
        }
        // Both menus are looked up under Background because the loop keeps no reference to them.
        menu.mainMenu = bg.Find("MainMenu").gameObject;
        menu.mainMenuEditor = bg.Find("MainMenuEditor").gameObject;

        menu.optionMenu = panel("OptionMenu");
        Transform o = menu.optionMenu.transform;
        Wired(o, "ConfigureGraphics", menu, "changeMode", OptionsMenu.VIDEO);
        Wired(o, "ConfigureAudio", menu, "changeMode", OptionsMenu.AUDIO);
        Wired(o, "ConfigureControls", menu, "changeMode", OptionsMenu.CONTROLS);
        Wired(o, "ConfigureText", menu, "changeMode", OptionsMenu.LANGUAGE);
        Wired(o, "ConfigureSprites", menu, "changeMode", OptionsMenu.SPRITE);
        Wired(o, "BackToMenu", menu, "goBack");

        menu.quitMenu = Kit.Make(bg, "QuitMenu");
        menu.warningText = Kit.Text(menu.quitMenu.transform, "Warning");
        menu.quitText = Kit.Text(menu.quitMenu.transform, "QuitText");
        Wired(menu.quitMenu.transform, "QuitYes", menu, "quitGame");
        Wired(menu.quitMenu.transform, "QuitNo", menu, "goBack");
        Wired(menu.quitMenu.transform, "LegalAgreement", menu, "showLegalAgreement");

        menu.videoMenu = panel("GraphicsMenu");
        Transform v = menu.videoMenu.transform;
        // Each row holds a setting's name, then the handler for its NextPage button, then the one
        // for LastPage; on/off settings use the same toggle on both.
        string[][] settings =
        {
            new[] { "Resolution", "nextResPage", "previousResPage" }, new[] { "Quality", "increaseQuality", "decreaseQuality" },
            new[] { "Fullscreen", "switchFullscreen", "switchFullscreen" }, new[] { "VSync", "switchVSync", "switchVSync" },
            new[] { "BloodSetting", "toggleBlood", "toggleBlood" }, new[] { "GrayScale", "toggleGrayScale", "toggleGrayScale" }
        };
        foreach (string[] s in settings)
        {
            Kit.Make(v, s[0], typeof(Button));
            Kit.Text(v, s[0] + "/Text");
            EngineHost.Wire(Kit.Button(v, s[0] + "/NextPage").onClick, menu, s[1]);
            EngineHost.Wire(Kit.Button(v, s[0] + "/LastPage").onClick, menu, s[2]);
        }
        Wired(v, "ChangeSettings", menu, "previewResolution");
        Wired(v, "BackToMenu", menu, "changeMode", OptionsMenu.OPTIONS);
        // The resolution confirm prompt's MenuButton has no Text child, since its text comes from
        // the prompt's "Label".
        menu.confirmPrompt = Kit.Make(bg, "ConfirmPrompt");
        Kit.Text(menu.confirmPrompt.transform, "Label");
        Wired(menu.confirmPrompt.transform, "MenuButton", menu, "confirmResolution", null, false);

        menu.audioMenu = panel("AudioMenu");
        // Each volume scrollbar gets a backing image and a label, and its value changes go to the
        // matching volume setter.
        foreach (string[] s in new[] { new[] { "MusicVolume", "setMusicVolume" }, new[] { "SFXVolume", "setSfxVolume" }, new[] { "VoiceVolume", "setVoiceVolume" } })
        {
            Scrollbar bar = Kit.Add<Scrollbar>(menu.audioMenu.transform, s[0]);
            Kit.Make(bar.transform, "Backing", typeof(Image));
            Kit.Text(bar.transform, "Label");
            EngineHost.Wire(bar.onValueChanged, menu, s[1]);
        }
        Wired(menu.audioMenu.transform, "BackToOptions", menu, "changeMode", OptionsMenu.OPTIONS);

        menu.controlMenu = panel("ControlsScreen");
        Transform c = menu.controlMenu.transform;
        Wired(c, "DefaultControls", menu, "defaultControls");
        Wired(c, "BackToOptions", menu, "changeMode", OptionsMenu.OPTIONS);
        // The toggle and both of its arrows all call toggleController with no argument.
        Wired(c, "ControlToggle", menu, "toggleController");
        EngineHost.Wire(Kit.Button(c, "ControlToggle/LastPage").onClick, menu, "toggleController");
        EngineHost.Wire(Kit.Button(c, "ControlToggle/NextPage").onClick, menu, "toggleController");
        Kit.Text(c, "Keyboard/PageToggle/Text");
        // The page arrows pass -1 and +1 to togglePage.
        EngineHost.Wire(Kit.Button(c, "Keyboard/PageToggle/LastPage").onClick, menu, "togglePage", -1);
        EngineHost.Wire(Kit.Button(c, "Keyboard/PageToggle/NextPage").onClick, menu, "togglePage", 1);
        // With i from 1 to 10, basic keys 1-9 map to slots 0-8 and controller keys 1-8 to slots
        // 0-7. Quick keys 1-10 map to slots 12-21; for example, quick key 1 is slot 12.
        for (int i = 1; i <= 10; i++)
        {
            if (i <= 9)
            {
                Slot(c, "Keyboard/BasicControls/Key" + i, menu, i - 1);
                Kit.Text(c, "Keyboard/BasicControls/Label" + i);
            }
            if (i <= 8)
            {
                Slot(c, "Controller/Key" + i, menu, i - 1);
                Kit.Text(c, "Controller/Label" + i);
                Kit.Text(c, "Keyboard/SpawnControls/Label" + i);
                // Spawn keys are plain labels here.
                Kit.Text(c, "Keyboard/SpawnControls/Key" + i);
            }
            Slot(c, "Keyboard/DroidQuickKeys/Key" + i, menu, i + 11);
            Kit.Text(c, "Keyboard/DroidQuickKeys/Label" + i);
        }
        // Spawn Key2 alone is turned into a slot, bound to index 10.
        Slot(c, "Keyboard/SpawnControls/Key2", menu, 10);
        Labels(c, "Controller/Notice1", "Controller/Notice2");
        menu.keyPrompt = Kit.Make(bg, "KeyPrompt");
        Labels(menu.keyPrompt.transform, "KeyBinding", "Label");

        menu.languageMenu = panel("LanguageMenu");
        Transform l = menu.languageMenu.transform;
        Kit.Make(l, "LanguageToggle", typeof(Button));
        Labels(l, "LanguageToggle/Text", "Notice1", "Notice2");
        // The language and sprite arrows pass -1 and +1 to setLanguage and setSprites.
        EngineHost.Wire(Kit.Button(l, "LanguageToggle/LastPage").onClick, menu, "setLanguage", -1);
        EngineHost.Wire(Kit.Button(l, "LanguageToggle/NextPage").onClick, menu, "setLanguage", 1);
        // Leaving the language panel calls ConfirmLanguage rather than changeMode, as leaving the
        // sprite panel calls ConfirmSprites.
        Wired(l, "BackToOptions", menu, "ConfirmLanguage");
        Wired(l, "UploadButton", menu, "changeMode", OptionsMenu.UPLOADLANGUAGE);
        menu.spriteMenu = panel("SpriteMenu");
        Transform sp = menu.spriteMenu.transform;
        Kit.Make(sp, "SpriteToggle", typeof(Button));
        Labels(sp, "SpriteToggle/Text", "Notice2");
        EngineHost.Wire(Kit.Button(sp, "SpriteToggle/LastPage").onClick, menu, "setSprites", -1);
        EngineHost.Wire(Kit.Button(sp, "SpriteToggle/NextPage").onClick, menu, "setSprites", 1);
        Wired(sp, "BackToOptions", menu, "ConfirmSprites");
        Wired(sp, "UploadButton", menu, "changeMode", OptionsMenu.UPLOADSPRITE);
        Transform upload = Kit.Make(bg, "UploadProgress").transform;
        Kit.Text(upload, "Label");
        Wired(upload, "MenuButton", menu, "FinishUpload", null, false);

        // The level editor's panels: the labels setupText writes.
        menu.suppliesMenu = panel("SuppliesMenu");
        menu.buildingMenu = panel("BuildingMenu");
        Labels(menu.buildingMenu.transform, "BuildingInspector/Launchpad/RocketAtStart/Label", "BuildingInspector/IsAIToggle/Label",
            "BuildingInspector/IsActiveToggle/Label", "BuildingInspector/x10Health/Label", "BuildingInspector/IsInvincible/Label");
        menu.saveLoadMenu = panel("SaveLoadMenu");
        Labels(menu.saveLoadMenu.transform, "CreateField/Placeholder", "CreateField/Label", "LoadLabel", "Notice");
        menu.prizesMenu = panel("PrizesMenu");
        Kit.Text(menu.prizesMenu.transform, "SpinnerToggleGroup/Text");
        // There are 25 spinner toggles, each with its own label.
        for (int i = 1; i <= 25; i++)
        {
            Kit.Text(menu.prizesMenu.transform, "SpinnerToggleGroup/SpinnerToggle" + i + "/Label");
        }
        menu.rewardsMenu = panel("RewardsMenu");
        Labels(menu.rewardsMenu.transform, "Reward1/Label", "Reward2/Label", "Reward3/Label");
        menu.objectiveMenu = panel("ObjectiveMenu");
        Labels(menu.objectiveMenu.transform, "TimeInput/Label", "ScoreInput/Label");
        menu.textureMenu = panel("TextureMenu");
        Labels(menu.textureMenu.transform, "GroundTexture/Label", "SubgroundTexture/Label", "SkyTexture/Label", "TreesTexture/Label",
            "HillsTexture/Label", "TreeDensity/Label", "TreeDistance/Label");
        menu.presetsMenu = panel("PresetsMenu");
        Kit.Text(menu.presetsMenu.transform, "UsePresetsToggle/Label");
        // There are 21 preset input fields, each holding "0" as its text.
        for (int i = 1; i <= 21; i++)
        {
            Kit.Add<InputField>(menu.presetsMenu.transform, "Key" + i + "/InputField").text = "0";
        }
        // Each editor panel gets a ConfirmAndExit label and starts hidden.
        foreach (GameObject p in new[] { menu.suppliesMenu, menu.buildingMenu, menu.saveLoadMenu, menu.prizesMenu, menu.rewardsMenu, menu.objectiveMenu, menu.textureMenu, menu.presetsMenu })
        {
            Kit.Text(p.transform, "ConfirmAndExit/Text");
            p.SetActive(false);
        }
        // The option panels start hidden; ConfirmPrompt, KeyPrompt and UploadProgress are not in
        // this list.
        foreach (GameObject p in new[] { menu.optionMenu, menu.quitMenu, menu.videoMenu, menu.audioMenu, menu.controlMenu, menu.languageMenu, menu.spriteMenu })
        {
            p.SetActive(false);
        }
    }
}
