// The side-view robot game (`studio`): its texts, options menu, saves, Steam, the robot, pickups, buildings and effects.
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;
using Steamworks;
using UnityEngine;
using Xunit;

/// <summary>
/// Exercises the Studio scene through a Host that the constructor creates and advances by one
/// frame. xUnit builds a new instance for every test, so each test starts from its own freshly
/// built host. Tests combine host commands, whose text output records UI texts, audio and log
/// lines, with direct reads of components such as SaveLoad, player and the GameText statics. Static
/// fields, the screen and files under dataPath or streamingAssetsPath outlive a test. Tests that
/// change the language, the screen or the level folders restore or delete them at their end.
/// </summary>
public class StudioTests : GameTest
{
    readonly Host h;

    public StudioTests()
    {
        h = new Host(Scenes.Studio);
        h.Execute("frames 1");
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so a missing or inactive name makes this throw
    /// NullReferenceException.
    /// </summary>
    static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    [Fact]
    public void TextsComeInEnglishFromTheLanguagePackAndDoubled()
    {
        Assert.Contains("MainMenuStudio/QuitGame/Text: Quit game", h.Execute("show MainMenuStudio"));
        // The next page of LanguageToggle switches from English to French, and the menus are
        // reopened so their texts are redrawn.
        string fr = h.Execute("click Options", "click ConfigureText", "click LanguageToggle/NextPage", "frames 1", "show LanguageToggle",
            "click BackToOptions", "show OptionMenu", "click ConfigureText", "show LanguageMenu/Notice1");
        Assert.Contains("LanguageToggle/Text: French", fr);
        Assert.Contains("ConfigureAudio/Text: Son", fr);
        Assert.Contains("Notice1: Language packs live in the languagePacks folder.", fr);
        // A language change rewrites GameText's static fields, so the French text can be read
        // outside the UI.
        Assert.Equal("Centrale placée.", GameText.powerPlacedText[0]);
        // LastPage returns the toggle to English, which later tests need because these fields are
        // static.
        h.Execute("click LanguageToggle/LastPage", "click BackToOptions");
        Assert.Equal("Audio", GameText.audioText);
        // GameText_double repeats each string twice, separated by a space.
        GameText_double doubled = Find<GameText_double>("GameText_double");
        Assert.Equal("Menu Menu", GameText_double.menuHeadText);
        doubled.changeLanguage("French");
        Assert.Equal("Langue Langue", GameText_double.languageHeadText);
        Assert.Equal("Aïe ! Aïe !", GameText_double.droidHurtText[0]);
        Assert.Equal("Ruche placée. Ruche placée.", GameText_double.hivePlacedText[0]);
        // Puts the static doubled texts back to English for later tests.
        doubled.changeLanguage("English");
    }

    [Fact]
    public void GraphicsPreviewRevertsUnlessConfirmedAndIsSaved()
    {
        h.Execute("click Options", "click ConfigureGraphics", "click Resolution/NextPage", "click Quality/NextPage", "click ChangeSettings");
        // The preview applies the new resolution at once.
        Assert.Equal(1600, Screen.width);
        // Without confirmation the preview reverts within 16 s, back to 1280 and Normal quality.
        string s = h.Execute("wait 16", "show GraphicsMenu");
        Assert.Equal(1280, Screen.width);
        Assert.Contains("Quality/Text: Normal", s);
        // Leaving the menu and re-entering it shows that the VSync change was kept.
        s = h.Execute("click VSync/NextPage", "click BackToMenu", "click ConfigureGraphics", "frames 1", "show VSync");
        Assert.Contains("VSync: Off", s);
        h.Execute("click Fullscreen/NextPage", "click ChangeSettings", "click ConfirmPrompt/MenuButton");
        SaveLoad save = Find<SaveLoad>("GameManager");
        // Clearing the field first proves that LoadGraphicData read fullscreen back from the saved
        // data.
        save.fullscreen = false;
        save.LoadGraphicData();
        Assert.True(save.fullscreen);
        // Sets the screen to 1920x1080 fullscreen again, since screen state survives the test.
        Screen.SetResolution(1920, 1080, true);
    }

    [Fact]
    public void VolumesKeysAndPadButtonsAreSavedAndLoaded()
    {
        h.Execute("click Options", "click ConfigureAudio");
        // The host logs the mixer value the music slider sets at 0.5, and the same line must
        // appear when a new host loads the save.
        Assert.Contains("[mixer] musicVolume = -22.819042", h.Execute("slide MusicVolume 0.5"));
        h.Execute("click BackToOptions", "click ConfigureControls", "click BasicControls/Key1", "key J", "click ControlToggle",
            "click Controller/Key3", "frames 1", "pad Y", "frames 1");
        Assert.Contains("Controller/Key3: Y", h.Execute("show Controller/Key3"));
        // DPadUp is refused for Key4, and the refusal plays the no-access sound.
        Assert.Contains("[audio] uiNoAccessSFX", h.Execute("click Controller/Key4", "frames 1", "pad DPadUp"));
        // Pad A, a toggle back to keyboard and an explicit save come before a second Host reloads
        // the scene and reads that save.
        h.Execute("pad A", "click ControlToggle", "send GameManager SavePlayerData");
        string loaded = new Host(Scenes.Studio).Execute("frames 1", "click Options", "click ConfigureControls", "frames 1", "show BasicControls/Key1");
        Assert.Contains("[mixer] musicVolume = -22.819042", loaded);
        Assert.Contains("BasicControls/Key1: J", loaded);
        // The Y bound to controller Key3 is stored as hookButton.
        Assert.Equal("Y", Find<SaveLoad>("GameManager").hookButton);
    }

    [Fact]
    public void AnOldSaveWithoutDroidKeysGetsTheDefaultControls()
    {
        // Writes an older save holding only a 27-entry UITotals, to the file path LoadPlayerData
        // reads.
        Directory.CreateDirectory(dataPath + "/PlayerData");
        using (FileStream f = File.Create(dataPath + "/PlayerData/76561197960265729.dat"))
        {
            new BinaryFormatter().Serialize(f, new PlayerData { UITotals = new ObscuredInt[27] });
        }
        h.Execute("send GameManager LoadPlayerData");
        SaveLoad save = Find<SaveLoad>("GameManager");
        Assert.Equal(KeyCode.A, save.leftKey);
        // Loading fills in default keys and a 10-entry droidKeys array.
        Assert.Equal(10, save.droidKeys.Length);
    }

    [Fact]
    public void QuitSavesAndQuitsRetryAsksForARetry()
    {
        // Deleting the save first shows that quitting writes it.
        File.Delete(dataPath + "/PlayerData/76561197960265729.dat");
        Assert.Contains("[application] quit", h.Execute("click QuitGame", "show QuitMenu", "click QuitYes"));
        Assert.True(File.Exists(dataPath + "/PlayerData/76561197960265729.dat"));
        // Mode 7 turns the quit prompt into a retry prompt, and confirming it sets failedWon to 2.
        Assert.Contains("QuitMenu/Warning: The challenge starts over.", h.Execute("send OptionsScreen changeMode 7", "show QuitMenu", "click QuitYes"));
        Assert.Equal(2, GameManager.failedWon);
    }

    [Fact]
    public void AConfirmedResetClearsAndSavesTheChallenges()
    {
        Find<SaveLoad>("GameManager").hostSpoken = 3;
        // If the reset had not saved, the final load would bring back 3, so 0 shows it both
        // cleared and saved.
        h.Execute("send GameManager SavePlayerData", "click ResetChallenges", "click QuitYes", "send GameManager LoadPlayerData");
        Assert.Equal(0, (int)Find<SaveLoad>("GameManager").hostSpoken);
    }

    [Fact]
    public void ACustomLevelIsSavedListedAndLoadedAndEarnsItsAchievement()
    {
        string dir = Application.streamingAssetsPath + "/CustomLevels/level";
        try
        {
            // A goal of 90 s shows as 89 after the one-second wait, once the saved level is listed
            // and loaded.
            string s = h.Execute("send GameManager SetGoalTime 90", "send GameManager SaveLevel", "send GameManager setUpSelectables",
                "show ContentsObject(Clone)", "send GameManager LoadButton", "wait 1", "show Timer");
            Assert.Contains("ContentsObject(Clone)/Text: level", s);
            Assert.Contains("Timer: 89", s);
            // With level.dat gone its folder is no longer listed, so only level2 appears.
            File.Delete(dir + "/level.dat");
            s = h.Execute("send GameManager Save level2", "send GameManager setUpSelectables", "show");
            Assert.Single(Regex.Matches(s, @"ContentsObject\(Clone\)/Text"));
            Assert.Contains("ContentsObject(Clone)/Text: level2", s);
            // A level file that holds any other type is refused.
            using (FileStream f = File.Create(dir + "/level.dat"))
            {
                new BinaryFormatter().Serialize(f, new System.Version(1, 0));
            }
            // LoadButton deserializes the Version and throws rather than loading it.
            Assert.Throws<SerializationException>(() => Find<SaveLoad>("GameManager").LoadButton());
            bool achieved;
            // Saving a custom level unlocks its achievement, while the no-death achievement stays
            // locked.
            SteamUserStats.GetAchievement("ACH_SAVE_CUSTOM_CHALLENGE", out achieved);
            Assert.True(achieved);
            SteamUserStats.GetAchievement("ACH_COMPLETE_WITHOUT_DYING", out achieved);
            Assert.False(achieved);
        }
        finally
        {
            // Both level folders are removed whatever the outcome, because they live under
            // streamingAssetsPath and would outlive the test.
            Directory.Delete(dir, true);
            if (Directory.Exists(dir + "2"))
            {
                Directory.Delete(dir + "2", true);
            }
        }
    }

    [Fact]
    public void LeaderboardUploadsAndDownloadsAScore()
    {
        Assert.Contains("Score uploaded successfully", h.Execute("frames 2", "send SteamManager UploadScore 5000", "send SteamManager DownloadScores", "frames 2"));
        // getScores returns the downloaded entries, and the first holds the uploaded 5000.
        Assert.Equal(5000, Find<SteamLeaderboard>("SteamManager").getScores()[0].m_nScore);
        SteamLeaderboard second = new GameObject("board").AddComponent<SteamLeaderboard>();
        // The second leaderboard gets one frame after CreateLeaderboard before its DownloadScores
        // call.
        second.CreateLeaderboard();
        h.Execute("frames 1");
        Assert.True(second.DownloadScores());
    }

    [Fact]
    public void WithoutSteamSpaceAndTheAchievementCallDoNothing()
    {
        Object.Destroy(GameObject.Find("SteamManager"));
        // Object.Destroy takes effect at the end of the frame, so a frame passes before the
        // replacement objects are built.
        h.Execute("frames 1");
        GameObject steam = new GameObject("steam", typeof(SteamScript));
        // SteamStatsAndAchievements is looked up by name in SaveLoad's assembly and added beside
        // SteamScript.
        steam.AddComponent(typeof(SaveLoad).Assembly.GetType("SteamStatsAndAchievements"));
        Assert.DoesNotContain("Exception", h.Execute("key Space", "send steam callForAchievements"));
        Object.Destroy(steam);
    }

    [Fact]
    public void WorkshopUploadsALanguageASpriteSetAndALevelAndFailsWithoutThePreview()
    {
        string s = h.Execute("click Options", "click ConfigureText", "click LanguageToggle/NextPage", "click UploadButton", "click QuitYes",
            "wait 1", "show UploadProgress", "click UploadProgress/MenuButton", "click BackToOptions", "click ConfigureSprites",
            "click SpriteToggle/NextPage", "click UploadButton", "click QuitYes", "wait 1", "show UploadProgress", "click UploadProgress/MenuButton");
        // The language pack and the sprite set each report Upload done.
        Assert.Equal(2, Regex.Matches(s, "UploadProgress/Label: Upload done").Count);
        string icon = Application.streamingAssetsPath + "/LevelIcon.jpg";
        // Moving the icon away makes the level upload from mode 20 fail. The finally block moves
        // the icon back and removes the level folder.
        File.Move(icon, icon + ".away");
        try
        {
            s = h.Execute("send OptionsScreen changeMode 20", "click QuitYes", "wait 1", "show UploadProgress");
            Assert.Contains("UploadProgress/Label: Upload failed", s);
        }
        finally
        {
            File.Move(icon + ".away", icon);
            Directory.Delete(Application.streamingAssetsPath + "/CustomLevels/level", true);
        }
        // Each upload leaves exactly one copy of its file under the workshop folder.
        Assert.Single(Directory.GetFiles(dataPath + "/workshop", "MenuText.xml", SearchOption.AllDirectories));
        Assert.Single(Directory.GetFiles(dataPath + "/workshop", "player.png", SearchOption.AllDirectories));
    }

    [Fact]
    public void TheRobotIsPokedPosesStepsHidesAndHooksAResource()
    {
        player robot = Find<player>("player");
        // The hook starts hidden.
        Assert.False(robot.hook.GetComponent<Renderer>().enabled);
        // Clicking the hidden robot plays nothing. After showPlayer, the same click plays dohSFX
        // and switches to the stun animation.
        Assert.DoesNotContain("dohSFX", h.Execute("click player"));
        Assert.Contains("[audio] dohSFX", h.Execute("send player showPlayer", "click player"));
        Assert.Equal("stun", robot.anim.currentAnim);
        h.Execute("wait 1", "send player pose");
        Assert.Equal("happy", robot.anim.currentAnim);
        // playFootStep picks one of four dirt footstep sounds.
        Assert.Matches("Footstep_Dirt_0[1-4]", h.Execute("send player playFootStep"));
        h.Execute("send player hidePlayer");
        Assert.False(robot.shadow.GetComponent<Renderer>().enabled);
        // When the hook touches Cash the grab sound plays and the hook moves onto Cash's position.
        Assert.Contains("[audio] hookGrabSFX", h.Execute("collide hook Cash", "frames 1"));
        Assert.Equal(robot.hook.transform.position, GameObject.Find("Cash").transform.position);
    }

    [Fact]
    public void PickupsShowTheirValueSoundAndQueueTheAnnouncer()
    {
        // The save is deleted first, so its presence at the end shows that the pickups saved it.
        File.Delete(dataPath + "/PlayerData/76561197960265729.dat");
        // Consumable is initialised with 27 before it is triggered.
        string s = h.Execute("trigger Cash player", "trigger GoldCoin player", "send Consumable init 27", "trigger Consumable player",
            "show TextManager", "trigger ToxicBarrel player");
        // The jingle is logged directly before LoadedSFX.
        Assert.Contains("[audio] UI_Powerup_Jingle_LP_04SFX\n[audio] LoadedSFX", s);
        Assert.Contains("FloatingText: 250,000", s);
        Assert.Contains("FloatingText: 50,000", s);
        Assert.Contains("FloatingText: 1,000,000", s);
        Assert.Contains("[audio] moneySFX", s);
        Assert.NotNull(GameObject.Find("moneyConfetti(Clone)"));
        Assert.Contains("[audio] toonBoom02", s);
        // The announcer's line is queued: it is missing from the pickup output and logged within
        // the next second.
        Assert.DoesNotContain("OoomSFX", s);
        Assert.Contains("[audio] OoomSFX", h.Execute("wait 1"));
        Assert.True(File.Exists(dataPath + "/PlayerData/76561197960265729.dat"));
        // Cash is destroyed once it is picked up.
        Assert.Null(GameObject.Find("Cash"));
    }

    [Fact]
    public void BuildingsSetUpSelectLandSwingAndAnimate()
    {
        Transform pound = GameObject.Find("Pound").transform;
        // Setup spawns a fire effect with smoke under Pound.
        Assert.NotNull(pound.Find("toonFire03(Clone)/Smoke PS"));
        h.Execute("click Pound/quad");
        // Clicking the quad leaves its x scale at 1 and spawns a krunch effect.
        Assert.Equal(1f, pound.Find("quad").localScale.x);
        Assert.NotNull(GameObject.Find("toonKrunch01(Clone)"));
        Assert.Equal(new Vector3(-6f, 23.2f, 0f), GameObject.Find("Gofu").transform.position);
        Assert.True(GameObject.Find("Gofu/shield").GetComponent<Renderer>().enabled);
        // The hammer is turned to 300 degrees before it hits the player. After the bonk it settles
        // at 334, compared to whole degrees.
        pound.Find("leftHammer").localEulerAngles = new Vector3(0, 0, 300);
        Assert.Contains("[audio] toonBonk01", h.Execute("collide Pound/leftHammer player", "wait 1"));
        Assert.Equal(334f, pound.Find("leftHammer").localEulerAngles.z, 0);
        Mesh barracks = GameObject.Find("Barracks/base").GetComponent<MeshFilter>().sharedMesh;
        // Entering the studio logs that tvStudio could not load, yet the barracks base mesh is
        // still replaced.
        Assert.Contains("Scene 'tvStudio' couldn't be loaded", h.Execute("send Studio enter", "wait 3"));
        Assert.NotSame(barracks, GameObject.Find("Barracks/base").GetComponent<MeshFilter>().sharedMesh);
    }

    [Fact]
    public void TheNursesLandInTheStudioAndLeaveOrPickUpTheRobot()
    {
        h.Execute("send Nurses commenceLand", "wait 1");
        Assert.True(Find<Renderer>("Nurses").enabled);
        // A second into the landing the nurses are visible between heights 25.5 and 29, and eight
        // seconds later they are gone.
        Assert.InRange(GameObject.Find("Nurses").transform.position.y, 25.5f, 29f);
        h.Execute("wait 8");
        Assert.Null(GameObject.Find("Nurses"));
        // A fresh Studio host shows the robot and starts the pickup. Five seconds later the
        // empty-energy sound plays and the robot is no longer visible.
        new Host(Scenes.Studio).Execute("frames 1", "send player showPlayer", "send Nurses commencePickup");
        Assert.Contains("[audio] UI_Energy_Empty_01SFX", h.Execute("wait 5"));
        Assert.False(Find<player>("player").visible);
    }

    [Fact]
    public void LogoCurtainAndCopyrightMoveInAndOut()
    {
        Assert.Contains("CopyrightCanvas/PressToStart: Press any key to start", h.Execute("wait 2", "show CopyrightCanvas"));
        // After two seconds the logo sits at a local height of 25.25.
        Assert.Equal(25.25f, GameObject.Find("Logo").transform.localPosition.y, 3);
        Curtain curtain = Find<Curtain>("Curtain");
        h.Execute("send Curtain quickDrop", "wait 5");
        Assert.True(curtain.isDown);
        // Raising the curtain and lowering the logo together leaves the curtain raised and the
        // logo destroyed.
        h.Execute("send Curtain raiseCurtain", "send Logo logoDown", "wait 3");
        Assert.True(curtain.isRaised);
        Assert.Null(GameObject.Find("Logo"));
    }

    [Fact]
    public void ProjectilesBurstOrFlyAndTheRobotsRocketAppears()
    {
        Assert.NotNull(GameObject.Find("Projectile"));
        Assert.NotNull(GameObject.Find("RustProjectile"));
        // Rocket mode removes both projectiles within two seconds and leaves a splat and a
        // RocketProjectile at x 50. It also spawns a player rocket whose animation name begins
        // with still.
        h.Execute("send player enterRocketMode", "wait 2");
        Assert.Null(GameObject.Find("Projectile"));
        Assert.Null(GameObject.Find("RustProjectile"));
        Assert.Equal(50f, GameObject.Find("toonSplatt03(Clone)").transform.position.x, 3);
        Assert.Equal(50f, GameObject.Find("RocketProjectile").transform.position.x, 3);
        Assert.StartsWith("still", GameObject.Find("playerRocket(Clone)").GetComponent<PlayerRocket>().anim.currentAnim);
        h.Execute("wait 1");
        // ScrapProjectile is gone a second later.
        Assert.Null(GameObject.Find("ScrapProjectile"));
    }

    [Fact]
    public void EffectsPlayOnceAndGo()
    {
        player robot = Find<player>("player");
        // The splat, the exploder and the speech bubble are built by hand, each with the
        // components its start call needs.
        new GameObject("splat", typeof(MeshFilter)).AddComponent<BloodSplat>().setAnimation("splat1");
        new GameObject("boom").AddComponent<MeshExploder>().init(robot.anim);
        GameObject bubble = new GameObject("bubble");
        SpeechBubble speech = bubble.AddComponent<SpeechBubble>();
        speech.bg = bubble.AddComponent<MeshFilter>();
        // The bubble's canvas and text must be set before init, which writes Hello into them.
        speech.myCanvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).GetComponent<Canvas>();
        speech.myText = Kit.Text(speech.myCanvas.transform, "Text");
        speech.myCanvas.transform.SetParent(bubble.transform);
        speech.init(robot.gameObject, "Hello");
        string s = h.Execute("send player triggerCircle", "show bubble", "wait 1", "show FPS");
        Assert.Contains("bubble/Canvas/Text: Hello", s);
        Assert.Contains("FPS: 60.00 FPS", s);
        // The click circle from triggerCircle is gone within a second, while the exploder has
        // built boom/quad0.
        Assert.Null(GameObject.Find("clickCircle(Clone)"));
        Assert.NotNull(GameObject.Find("boom/quad0"));
        Assert.Equal(1f, GameObject.Find("Pound/PushBuzzer").transform.localPosition.y, 1);
        // After five more seconds every effect and PushBuzzer have removed themselves.
        h.Execute("wait 5");
        Assert.Null(GameObject.Find("splat"));
        Assert.Null(GameObject.Find("boom"));
        Assert.Null(GameObject.Find("bubble"));
        Assert.Null(GameObject.Find("Pound/PushBuzzer"));
    }

    [Fact]
    public void AnOverlayHintShowsTheBoundKeysAndFollowsAControllerSwitch()
    {
        OverlayPanel hint = Find<OverlayPanel>("OverlayPanel");
        hint.init("Hook");
        // init selects the hook hint, and enabling the panel lets it update.
        hint.enabled = true;
        Assert.Contains("OverlayPanel/Text: Press Right click to fire the hook", h.Execute("show OverlayPanel"));
        // Switching the controls to the controller changes the bound key text from Right click to
        // RB.
        Assert.Contains("OverlayPanel/Text: Press RB to fire the hook", h.Execute("click Options", "click ConfigureControls", "click ControlToggle", "show OverlayPanel"));
        h.Execute("wait 2");
        // After two seconds the panel sits at an anchored height of 60.
        Assert.Equal(60f, hint.GetComponent<RectTransform>().anchoredPosition.y, 0);
    }
}
