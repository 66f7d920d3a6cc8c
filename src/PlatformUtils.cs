/*
 * Connects the game to its online and device services: a PlayFab device-ID login with cloud save,
 * statistics and a coin balance, OneSignal push setup, local reminder notifications, rewarded
 * video ads and Unity analytics events. Most PlayFab calls are asynchronous, and their callbacks
 * report back by setting GameController's syncComplete and syncError flags, which the sign-on
 * coroutine polls. A server-side Reset statistic sets fullReset, which sends SetStatsPF down a
 * chain that clears the stored save keys and finally calls ResetGame. Persistent extras such as
 * notification IDs live in ppi, which LoadPPI and SavePPI copy to and from the game state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using PlayFab;
using PlayFab.ClientModels;
using VoxelBusters.NativePlugins;
using DiggerJConstants;

using System;
using System.Linq;

public class PlatformUtils : MonoBehaviour
{
    /// <summary>
    /// Rotation index for ad providers; -1 means no ad has been requested yet. The first request
    /// turns it into 0, and later requests step it through 1, 2, 0 and so on.
    /// </summary>
    private int adProvider = -1;
    private string source = "Ironsource";
    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads; Awake sets it once.
    /// </summary>
    public static bool started = false;
    public GameController gameController;
    private PlanetController _planetController;

    public string PlayFabId;

    /// <summary>
    /// Persisted extras: scheduled notification IDs, the unlock notification ID and time, and
    /// values mirrored from the game state. LoadPPI leaves it non-null.
    /// </summary>
    public PlatformUtilItems ppi;
    /// <summary>
    /// Guards LoadExtraItemsAndSetupNotifications so the reminders are rescheduled at most once per
    /// instance.
    /// </summary>
    private bool setupNotifications;
    /// <summary>
    /// Both strings are cleared by ResetGame during a server-requested full reset.
    /// </summary>
    public string pfEventGameState = string.Empty;
    public string pfGOSGameState = string.Empty;

    /// <summary>
    /// Set after the first failed ad in a request, so AdFailed retries only once.
    /// </summary>
    private bool failed;
    /// <summary>
    /// True from the moment an ad is requested until AdResult or AdFailed handles the outcome. A
    /// second request made meanwhile is ignored, and AdResult ignores results that arrive while it
    /// is false.
    /// </summary>
    public bool showingAdNow;
    public bool goingToBackgroundForAd;
    /// <summary>
    /// Found lazily on the first ad request, which is also when AdResult is subscribed, so the
    /// handler is attached only once.
    /// </summary>
    private AdsController ads;
    /// <summary>
    /// Highest DataVersion statistic seen from the server. It starts at 0 and is only raised.
    /// </summary>
    private int dataVersion;
    /// <summary>
    /// Set when the server's Reset statistic is positive. While true, SetUserDataPF skips uploading
    /// and SetStatsPF goes on to clear the cloud save. ResetGame clears it.
    /// </summary>
    public bool fullReset;

    public enum CurrencyTypes
    {
        GEM,
    }

    void Awake()
    {
        // Only the first instance to wake sets the static flag; later instances return here.
        if (started)
            return;
        started = true;
    }

    private void InitCallback()
    {
    }

    /// <summary>
    /// Freezes game time while the game is hidden and restores normal speed when it is shown again.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0f;
        }
		else
		{
            Time.timeScale = 1f;
        }
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// Fills in missing references, since GameController is expected on the same GameObject, then
    /// starts the PlayFab login and OneSignal. The login finishes asynchronously, so PlayFabId is
    /// not set when this method returns.
    /// </summary>
    public void Init()
    {
        if (gameController == null)
            gameController = GetComponent<GameController>();
        if (_planetController == null)
            _planetController = FindObjectOfType<PlanetController>();
        Debug.Log("Playfab Login");
        PlayfabLogin("YOUR_PLAYFAB_TITLE_ID");

        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
            .HandleNotificationOpened(HandleNotificationOpened)
            .EndInit();

        // Notifications that arrive while the app is in the foreground are still shown as
        // notifications.
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
        
        string optionalAppTrackingId = "YOUR_ADS_APP_ID";
    }

    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

    /// <summary>
    /// Reloads ppi from storage so the IDs of previously scheduled reminders can be cancelled. It
    /// then schedules five one-shot reminders at 1, 3, 7, 14 and 25 days. The new IDs are written
    /// only into ppi, so they survive a restart only if SavePPI runs afterwards.
    /// </summary>
    public void LoadExtraItemsAndSetupNotifications()
    {
        LoadPPI(true);
        if (ppi == null)
            ppi = new PlatformUtilItems();

        if (!setupNotifications)
        {
            setupNotifications = true;
            if (ppi != null)
            {
                NPBinding.NotificationService.CancelLocalNotification(ppi.id1);
                NPBinding.NotificationService.CancelLocalNotification(ppi.id2);
                NPBinding.NotificationService.CancelLocalNotification(ppi.id3);
                NPBinding.NotificationService.CancelLocalNotification(ppi.id4);
                NPBinding.NotificationService.CancelLocalNotification(ppi.id5);
            }
            // Besides the five stored IDs, every pending local notification is cancelled,
            // including any unlock notification scheduled by SetUnlockNotif.
            NPBinding.NotificationService.CancelAllLocalNotification();
            NPBinding.NotificationService.ClearNotifications();
            ppi.id1 = ScheduleLocalNotification(CreateNotification("So much cash! So much winning!", 1 * Constants.dayInSeconds, eNotificationRepeatInterval.NONE));
            ppi.id2 = ScheduleLocalNotification(CreateNotification("Collude with me! So much money it's insane.", 3 * Constants.dayInSeconds, eNotificationRepeatInterval.NONE));
            ppi.id3 = ScheduleLocalNotification(CreateNotification("Unbelievable amount of money here! It's not fake news!", 7 * Constants.dayInSeconds, eNotificationRepeatInterval.NONE));
            ppi.id4 = ScheduleLocalNotification(CreateNotification("Nobody cares more about you making money than me!", 14 * Constants.dayInSeconds, eNotificationRepeatInterval.NONE));
            ppi.id5 = ScheduleLocalNotification(CreateNotification("I have great respect for you, if you collect your money.", 25 * Constants.dayInSeconds, eNotificationRepeatInterval.NONE));
        }
    }

    /// <summary>
    /// Keeps only the earliest unlock notification. With ppi.timeToUnlock = 600, a call with time =
    /// 900 returns at once, while time = 300 cancels the old one and schedules a new one 300
    /// seconds from now. With cancel = true, the existing one is cancelled and nothing new is
    /// scheduled. ppi must be non-null.
    /// </summary>
    public void SetUnlockNotif(double time, bool cancel = false)
    {
        if (!cancel && ppi.timeToUnlock > 0 && time > ppi.timeToUnlock)
            return;
        if (ppi.unlock != null && ppi.unlock != string.Empty)
        {
            NPBinding.NotificationService.CancelLocalNotification(ppi.unlock);
        }

        if (cancel)
            return;
        Debug.Log("Set Notif After " + time);
        // The double is truncated to whole seconds, so 299.9 fires after 299 seconds.
        ppi.unlock = ScheduleLocalNotification(CreateNotification("Your mine is ready!", (long)time, eNotificationRepeatInterval.NONE));
    }

    /// <summary>
    /// Copies the saved video bonus time, purchase flag and privacy flag into the game state and
    /// GUI. If nothing is stored, it starts from a fresh object. The carefulcheck argument does not
    /// change what the method does.
    /// </summary>
    public void LoadPPI(bool carefulcheck = false)
    {
        ppi = PersistancePays.LoadPlatformUtils();
        if (ppi != null)
        {
            gameController.gameState.videoBonusTimeLeft420 = ppi.videoBonusTimeLeft420;
            gameController.gameState.purchasedBefore = ppi.purchasedBefore;
            gameController.gui.showedPrivacy = ppi.showedPrivacy;
        }
        else
        {
            Debug.Log("PPI is null");
            ppi = new PlatformUtilItems();
        }
    }
    /// <summary>
    /// The reverse of LoadPPI: it pulls the current values from the game state and GUI into ppi
    /// before writing it. Notification IDs already in ppi are saved as well.
    /// </summary>
    public void SavePPI()
    {
        if (ppi != null)
        {
            ppi.videoBonusTimeLeft420 = gameController.gameState.videoBonusTimeLeft420;
            ppi.purchasedBefore = gameController.gameState.purchasedBefore;
            ppi.showedPrivacy = gameController.gui.showedPrivacy;
            PersistancePays.SavePlatformUtils(ppi);
        }
        else
        {
            Debug.Log("PPI Null");
        }
    }

    protected void OnEnable()
    {
    }

    void Update()
    {
    }

    void OnDisable()
    {
    }

    public void ShowVideoAd()
    {
        ShowVideoAd(false);
    }

    /// <summary>
    /// Called with onfail = true only by AdFailed's retry, which keeps failed set so that a second
    /// failure stops instead of retrying again. Each attempt, retries included, counts as a watched
    /// video and updates the last-watched timestamp.
    /// </summary>
    public void ShowVideoAd(bool onfail = false)
    {
        if (!onfail)
            failed = false;

        if (showingAdNow)
        {
            Debug.Log("Showing Ad Already");
        }
        else
        {
            gameController.gameState.videoWatched++;
            gameController.gameState.lastWatchedVideoTime = GameController.UnixTimeNow();

            // Trace: -1 becomes 2, the increment makes it 3, and the wrap sets it to 0, so the
            // first ad uses provider 0.
            if (adProvider == -1)
                adProvider = 2;
            adProvider++;
            if (adProvider >= 3)
                adProvider = 0;

            if (ads == null)
            {
                ads = FindObjectOfType<AdsController>();
                ads.AdsManager.OnAdHandleResult += AdResult;
            }
            // The flag is set before ShowAd, so a result raised during that call is still accepted
            // by AdResult.
            showingAdNow = true;
            ShowingAd();
            ads.ShowAd();
        }
    }

    // Only the ad shown here (showingAdNow) pays the video bonus.
    void AdResult(ShowResult result)
    {
        if (!showingAdNow)
            return;
        if (result == ShowResult.Finished)
            AwardVideoBonus();
        else if (result == ShowResult.Failed)
            AdFailed();
        else
        {
            // Skipped or other non-finished results grant nothing but restore the flags and sound.
            showingAdNow = false;
            goingToBackgroundForAd = false;
            gameController.gui.SwitchSoundForAds(true);
        }
    }

    /// <summary>
    /// Marks the coming loss of focus as caused by the ad and mutes game sound while it plays.
    /// </summary>
    void ShowingAd()
    {
        goingToBackgroundForAd = true;
        gameController.gui.SwitchSoundForAds(false);
    }

    /// <summary>
    /// On the first failure, one immediate retry is made; on the second, the attempt is abandoned
    /// and sound is restored. Both flags are cleared before the retry so that ShowVideoAd does not
    /// treat the retry as an ad already showing.
    /// </summary>
    void AdFailed()
    {
        showingAdNow = false;
        goingToBackgroundForAd = false;
        if (failed == false)
        {
            failed = true;
            ShowVideoAd(true);
        }
        else
        {
            gameController.gui.SwitchSoundForAds(true);
        }
    }

    void AwardVideoBonus()
    {
        showingAdNow = false;
        goingToBackgroundForAd = false;
        // The bonus runs until an absolute Unix time, so it keeps counting down while the app is
        // closed.
        gameController.gameState.videoBonusTimeLeft = GameController.UnixTimeNow() + 4 * 3600; // 4 hr 14,400 sec
        gameController.gui.ShowVideoBonus();
    }

    public void GameServicesSignOn()
    {
        StartCoroutine(SignGooglePlay());
    }

    /// <summary>
    /// Polls every 10 seconds until the initial cloud sync reports complete, then authenticates.
    /// Each retry starts a new coroutine instead of looping inside this one.
    /// </summary>
    IEnumerator SignGooglePlay()
    {
        yield return new WaitForSeconds(10);
        if (gameController.syncComplete)
        {
            AuthenticateUser();
        }
        else
        {
            StartCoroutine(SignGooglePlay());
        }
    }

    public void ShowLeaderboard(int type)
    {
    }

    public void ShowAchievement()
    {
    }

    public void ReportScore(GameController.LeaderBoardType type)
    {
    }

    /// <summary>
    /// Packs a large number into a digit count followed by its first three digits. For 12,345,678,
    /// the Log10 step gives 7.09, so pre = 8, the rounded text is "12345678", post = "123", and the
    /// result is 8123. Values up to 1,000,000 and values at double.MaxValue return 0.
    /// </summary>
    private long specialDecFormat(double num)
    {
        if (num >= double.MaxValue)
            return 0;
        if (num > 1000000)
        {
            double pre = Math.Floor(Math.Log10(Math.Floor(num)) + 1);
            string fine = (Math.Round(num)).ToString("F0");
            // Safe here because any value above 1,000,000 rounds to at least seven digits.
            string post = fine.ToString().Substring(0, 3);
            string val = pre + post;
            Debug.Log("pre: " + pre + " post: " + post + " .. " + val);
            return Convert.ToInt64(val);
        }
        else
            return 0;
    }

    bool IsAuthenticated()
    {
        return false;
    }

    public void AuthenticateUser()
    {
    }

    void SignOut()
    {
    }

    void LoadFriends()
    {
    }

    void LoadUsers(string[] _userIDList)
    {
    }

    public void StartAnalytics()
    {
    }

    public void SendInstallEvent()
    {
    }

    /// <summary>
    /// Every event carries time_elapsed, the seconds since the level loaded. The optional pair is
    /// added as given, so a param named time_elapsed would make Add throw. A null val is still
    /// added when param is set.
    /// </summary>
    public void SendEvent(string name, string param = null, string val = null)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>() { { "time_elapsed", Time.timeSinceLevelLoad } };
        if (param != null)
            dict.Add(param, val);
        AnalyticsEvent.Custom(name, dict);
    }

    public void SendAchievementEvent(string name, int points)
    {
    }

    public void SendTutorialEvent(string name, int num)
    {
    }

    public void SendSessionStartEvent()
    {
    }

    public void SendSessionEndEvent(string reason)
    {
    }

    public void SendCurrencyEvent(string type, int amount, string source, string subSource, string name, bool curOut, bool prefixtag = false)
    {
    }

    public void SendPurchaseEvent(string currency, float amount, string transactionid, int gemAmt, string currencyType)
    {
    }

    /// <summary>
    /// Logs in with the device's unique identifier and creates the account on first use. For an
    /// existing account, the inventory check can raise the local coin total to the server's value.
    /// </summary>
    void PlayfabLogin(string titleId)
    {
        LoginWithAndroidDeviceIDRequest request = new LoginWithAndroidDeviceIDRequest
        {
            TitleId = titleId,
            CreateAccount = true,
            AndroidDeviceId = SystemInfo.deviceUniqueIdentifier
        };

        PlayFabClientAPI.LoginWithAndroidDeviceID(request, result => {
            PlayFabId = result.PlayFabId;
            Debug.Log("Got PlayFabID: " + PlayFabId);

            if (result.NewlyCreated)
            {
                Debug.Log("(new account)");
            }
            else
            {
                Debug.Log("(existing account)");

                // Attempt to restore previous purchases.
                GetUserInventoryPF();
            }
        }
        , error => { Debug.Log("Error logging in player with custom ID:");
  Debug.Log(error.ErrorMessage); });
    }

    /// <summary>
    /// Sends a named player event to PlayFab that carries the price and bundle name; the result is
    /// only logged.
    /// </summary>
    void WriteEvent(string eventname, float price, string gembundle)
    {
        Dictionary<string, object> eventData = new Dictionary<string, object> { { "price", price }, { "bundle", gembundle } };
        var evRequest = new WriteClientPlayerEventRequest()
        {
            EventName = eventname,
            Body = eventData
        };
        PlayFabClientAPI.WritePlayerEvent(evRequest,
      result => { Debug.Log("Successfully updated user data"); },
      error => {
          Debug.Log("Got error setting user data Ancestor to Arthur");
          Debug.Log(error.ErrorDetails);
      }
  );
    }

    /// <summary>
    /// Reads the server statistics without waiting for anything else. A positive Reset statistic
    /// starts the reset chain through SetStatsPF and returns before dataVersion is updated.
    /// </summary>
    public void GetDataVersionPF()
    {
        GetPlayerStatisticsRequest getstatsrequest = new GetPlayerStatisticsRequest();
        PlayFabClientAPI.GetPlayerStatistics(getstatsrequest,
            result => {
                int rdv = 0;
                foreach (StatisticValue val in result.Statistics)
                {
                    if (val.StatisticName == "DataVersion")
                    {
                        rdv = val.Value;
                    }
                    // Check this every time
                    if (val.StatisticName == "Reset" && val.Value > 0)
                    {
                        fullReset = true;
                        Debug.Log("Got Reset Bit 1");
                        SetStatsPF(0, false, true);
                        return;
                    }
                }
                if (rdv > dataVersion) // redundant 
                {
                    dataVersion = rdv;
                }
            },
            error => { 
                Debug.Log("Got error setting stats");
                Debug.Log(error.ErrorDetails);
            }
        );
    }

    /// <summary>
    /// Uploads the whole game state as JSON under the Maingame key and then marks the sync as
    /// complete. During a pending full reset, it only marks the sync complete, so the reset chain
    /// is not raced by an upload. It needs a logged-in client.
    /// </summary>
    public void SetUserDataPF()
    {
        if (!PlayFabClientAPI.IsClientLoggedIn()) {
            Debug.Log("Not Online / Not Logged In");
            return;
        }

        if (fullReset)
        {
            gameController.syncError = false;
            gameController.syncComplete = true;
            return;
        }

        GetPlayerStatisticsRequest getstatsrequest = new GetPlayerStatisticsRequest();
        PlayFabClientAPI.GetPlayerStatistics(getstatsrequest,
            getresult =>
            {
                int rdv = 0;
                foreach (StatisticValue val in getresult.Statistics)
                {
                    // Check this every time
                    if (val.StatisticName == "Reset" && val.Value > 0)
                    {
                        fullReset = true;
                        Debug.Log("Got Reset Bit 1");
                        SetStatsPF(0, false, true);
                        return;
                    }
                    if (val.StatisticName == "DataVersion")
                    {
                        rdv = val.Value;
                    }
                }
                Debug.Log("Here Once");
                if (rdv > dataVersion)
                {
                    Debug.Log("New Version DATA" + rdv);
                    dataVersion = rdv;
                }
				// A newer cloud version is only taken: the save is uploaded all the same.
				{
                    // An account with no DataVersion statistic, which reads as 0, gets its version
                    // set to 1 while the upload goes ahead.
                    if (rdv == 0) { 
                        Debug.Log("Got Version " + rdv);
                        SetStatsPF(0, true, false);
                    }
                    Debug.Log("Set user data - paused " + gameController.paused);
                    Dictionary<string, string> SerData = null;
                    string GameState = JsonUtility.ToJson(gameController.gameState);
                    string GameStateString = "Maingame";

					SerData = new Dictionary<string, string> { { GameStateString, GameState } };

                    Debug.Log("Forced local save PF UpdateUserDataR");

                    var request = new UpdateUserDataRequest
                    {
                        Data = SerData
                    };
                    PlayFabClientAPI.UpdateUserData(request,
                        result2 => {
                            Debug.Log("Successfully updated user data - paused " + gameController.paused);

                            // syncComplete is set on both success and failure, so anything polling
                            // it always gets released; syncError tells the two apart.
                            gameController.syncError = false;
                            gameController.syncComplete = true;
                        },
                        error => {
                            Debug.Log("Got error setting user" + error.Error + " .. " + error.ErrorDetails);
                            gameController.syncError = true;
                            gameController.syncComplete = true;
                        }
                    );
                }
            },
            error => {
                Debug.Log("Got error setting stats");
                Debug.Log(error.ErrorDetails);
            }
            );
    }

    public void LinkSteamPF()
    {
    }

    private void ResetGame()
    {
        Debug.Log("FULL RESET requested from server.");
        pfEventGameState = string.Empty;
        pfGOSGameState = string.Empty;
        fullReset = false;
        gameController.FullResetGame();
    }

    /// <summary>
    /// Attaches an extra custom ID to the logged-in PlayFab account; only failures are logged.
    /// </summary>
    public void LinkCustomPF(string cognito)
    {
        var request = new LinkCustomIDRequest
        {
            CustomId = cognito
        };
        PlayFabClientAPI.LinkCustomID(request,
            lsresult => {
            },
            error => {
                Debug.Log("Error linking player with custom ID:");
                Debug.Log(error.ErrorMessage);
            }
        );
    }

    /// <summary>
    /// Reads the current statistics, then writes a single statistic. When several flags are set,
    /// updateReset wins over setVersion, which wins over totalSpent. For example, totalSpentAmt =
    /// 2.5 gives 250 cents, and with a stored TotalSpent of 1000 the uploaded value is 1250.
    /// </summary>
    public void SetStatsPF(float totalSpentAmt, bool setVersion, bool updateReset = false)
    {
        bool totalSpent = totalSpentAmt > 0;
        // The cast truncates, so fractions of a cent are dropped.
        int iamt = (int)(totalSpentAmt * 100);

        GetPlayerStatisticsRequest getstatsrequest = new GetPlayerStatisticsRequest();
        PlayFabClientAPI.GetPlayerStatistics(getstatsrequest,
            getresult => {
                foreach (StatisticValue val in getresult.Statistics)
                {
                    if (val.StatisticName == "TotalSpent")
                    {
                        iamt += val.Value;
                    }
                }

                StatisticUpdate stat = null;
                if (totalSpent)
                {

                    stat = new StatisticUpdate
                    {
                        StatisticName = "TotalSpent",
                        Value = iamt
                    };
                }
                if (setVersion)
                {
                    stat = new StatisticUpdate
                    {
                        StatisticName = "DataVersion",
                        Value = 1
                    };
                }
                if (updateReset)
                {
                    stat = new StatisticUpdate
                    {
                        StatisticName = "Reset",
                        Value = 0
                    };
                }

                // With all flags false or zero, nothing is written and the reset chain below is
                // not reached.
                if (stat != null)
                {
                    UpdatePlayerStatisticsRequest request = new UpdatePlayerStatisticsRequest();
                    request.Statistics = new List<StatisticUpdate>();
                    request.Statistics.Add(stat);
                    PlayFabClientAPI.UpdatePlayerStatistics(request,
                        result2 => {
                            Debug.Log("Successfully updated user stats");
                            // During a full reset, the keys are cleared one request at a time:
                            // first Love and Maingame, then GOS, then 420, each sent with a null
                            // value. Only after the last succeeds does ResetGame run. If any step
                            // fails, the chain stops and fullReset stays true.
                            if (fullReset)
                            {
                                // The same fullReset is checked before each step, so clearing the
                                // flag elsewhere stops the chain before the next request.
                                Dictionary<string, string> dataRemoveGame = new Dictionary<string, string>() { { "Love", null }, { "Maingame", null } };
                                UpdateUserDataRequest d0 = new UpdateUserDataRequest() { Data = dataRemoveGame };

                                if (fullReset)
                                {
                                    PlayFabClientAPI.UpdateUserData(d0,
                                        result4 => {
                                            Debug.Log("Successfully reset user data summer love");

                                            Dictionary<string, string> dataRemoveGOS = new Dictionary<string, string>() { { "GOS", null } };
                                            UpdateUserDataRequest d1 = new UpdateUserDataRequest() { Data = dataRemoveGOS };
                                            if (fullReset)
                                            {
                                                PlayFabClientAPI.UpdateUserData(d1,
                                                    result5 => {
                                                        Debug.Log("Successfully reset user data GOS");

                                                        Dictionary<string, string> dataRemove420 = new Dictionary<string, string>() { { "420", null } };
                                                        UpdateUserDataRequest d2 = new UpdateUserDataRequest() { Data = dataRemove420 };
                                                        if (fullReset)
                                                        {
                                                            PlayFabClientAPI.UpdateUserData(d2,
                                                                result6 => {
                                                                    Debug.Log("Successfully reset user data 420");
                                                                    // ResetGame clears fullReset, so SetUserDataPF can
                                                                    // upload again after the game has been reset.
                                                                    ResetGame();
                                                                },
                                                                error => {
                                                                    Debug.Log("Got error UpdateUserData reset " + error.Error + " .. " + error.ErrorDetails);
                                                                }
                                                            );
                                                        }
                                                    },
                                                    error => {
                                                        Debug.Log("Got error UpdateUserData reset " + error.Error + " .. " + error.ErrorDetails);
                                                    }
                                                );
                                            }

                                        },
                                        error => {
                                            Debug.Log("Got error UpdateUserData reset " + error.Error + " .. " + error.ErrorDetails);
                                        }
                                    );
                                }
                            }
                        },
                        error => {
                            Debug.Log("Got error setting stats");
                            Debug.Log(error.ErrorDetails + " ..  " + error.ErrorMessage + " ...  " + error.Error);
                        }
                    );
                }
            },
            error =>
            {
                Debug.Log("Got error setting stats");
                Debug.Log(error.ErrorDetails);
            }
        );
    }

    /// <summary>
    /// Starts a data-version check and a user-data read in parallel, with no order between their
    /// results. syncComplete is cleared before the request and set again by every result path. The
    /// returned entries are only written to the log here.
    /// </summary>
    public void GetUserDataPF()
    {
        if (!PlayFabClientAPI.IsClientLoggedIn()) {
            Debug.Log("Not Online / Not Logged In");
            gameController.syncError = true;
            gameController.syncComplete = true;
            return;
        }

        GetDataVersionPF();

        var request = new GetUserDataRequest()
        {

            PlayFabId = PlayFabId,
            Keys = null
        };
        gameController.BeginLoading();

        gameController.syncComplete = false;
        gameController.syncError = false;
        PlayFabClientAPI.GetUserData(request, 
            result => {
                Debug.Log("Got user data:");
                if (result.Data == null || result.Data.Count == 0)
                {
                    Debug.Log("No user data available");
                    gameController.gameState.synchedPlayfab = true;
				    // Under the special event flag, an empty cloud save is reported as a sync
				    // error instead of success.
				    if (GameController.SPECIAL_EVENT) {
                        Debug.LogError("Trying to save user data but in wrong spot");
                        gameController.syncError = true;
                        gameController.syncComplete = true;
                        return;
                    }
                    gameController.syncError = false;
                    gameController.syncComplete = true;
                }
                else
                {
                    foreach (var item in result.Data) {
					    Debug.Log("    " + item.Key + " == " + item.Value.Value );
				    }
                    gameController.syncError = false;
                    gameController.syncComplete = true;
                }
            },
            error => { 
                Debug.Log("Got error retrieving user data:");
                Debug.Log(error.ErrorMessage);
                gameController.syncError = true;
                gameController.syncComplete = true;
            }
        );
    }

    /// <summary>
    /// Brings the local coin total up to the server's TC balance when the server holds more, and
    /// never lowers it. For example, a server balance of 500 against 300 locally adds 200 and shows
    /// a popup. When the client is not logged in, it reports a sync error.
    /// </summary>
    public void GetUserInventoryPF()
    {
        if (!PlayFabClientAPI.IsClientLoggedIn()) {
            Debug.Log("Not Online / Not Logged In");
            gameController.syncError = true;
            gameController.syncComplete = true;
            return;
        }

        var request = new GetUserInventoryRequest();
        PlayFabClientAPI.GetUserInventory(request,
            result => {
                Debug.Log("Got user inventory:");
                if (result.VirtualCurrency == null || result.VirtualCurrency.Count == 0)
                {
                    Debug.Log("No user virtual currency available");
                }
                else
                {
                    foreach (var item in result.VirtualCurrency)
                    {
                        Debug.Log("    " + item.Key + " == " + item.Value);
                        // Sync Currency
                        if (item.Key == "TC" && gameController.gameState.totalCoin < item.Value)
                        {
                            int diff = item.Value - gameController.gameState.totalCoin;
                            gameController.UpdateCoin(diff, true);
                            gameController.gui.ShowAlertPopup("VERY NICE! Here are " + diff + " TrumpCoins for your effort!");
                        }
                    }
                }
            },
            error => { 
                Debug.Log("Got error retrieving inventory:");
                Debug.Log(error.ErrorMessage);
            }
        );
    }

    /// <summary>
    /// Sends a signed change of the TC balance to the server: negative amounts are subtracted by
    /// their absolute value, and zero or positive amounts are added. Both are truncated to int, so
    /// -12.7 subtracts 12. The callbacks only log failures.
    /// </summary>
    public void UpdateCurrencyPF(double amount)
    {
        Debug.Log("Deal with currency TC " + amount);
        if (amount < 0)
        {
            SubtractUserVirtualCurrencyRequest request = new SubtractUserVirtualCurrencyRequest()
            {
                VirtualCurrency = "TC",
                Amount = (int)System.Math.Abs(amount)
            };
            PlayFabClientAPI.SubtractUserVirtualCurrency(request,
                subresult => { },
                error => { 
                    Debug.Log("Got error retrieving user data:");
                    Debug.Log(error.ErrorMessage);
                }
            );
        }
        else
        {
            AddUserVirtualCurrencyRequest request = new AddUserVirtualCurrencyRequest()
            {
                VirtualCurrency = "TC",
                Amount = (int)amount
            };
            PlayFabClientAPI.AddUserVirtualCurrency(request,
                result => { },
                error => {
                    Debug.Log("Got error retrieving user data:");
                    Debug.Log(error.ErrorMessage);
                }
            );
        }
    }

    /// <summary>
    /// Fetches the title-wide key and value data and only logs it.
    /// </summary>
    public void ClientGetTitleDataPF()
    {
        var request = new GetTitleDataRequest();
        PlayFabClientAPI.GetTitleData(request, result => {
            Debug.Log("Got the following titleData:");
            foreach (var item in result.Data)
            {
                Debug.Log(item.Key + ": " + item.Value);
            }
        }, error => {
            Debug.Log("Got error getting titleData:");
            Debug.Log(error.ErrorMessage);
        });
    }

    /// <summary>
    /// A successful redemption triggers an inventory read, so granted TC reaches the local total
    /// through GetUserInventoryPF's sync. A failure shows an alert.
    /// </summary>
    public void UseCoupon(string couponCode)
    {
        string placement = "Main Shop";
        var request = new RedeemCouponRequest
        {
            CouponCode = couponCode
        };
        PlayFabClientAPI.RedeemCoupon(request, result => {
            Debug.Log("Got the following coupon:" + result.GrantedItems);
            GetUserInventoryPF();
        }, error => {
            Debug.Log("Got error getting coupon:");
            Debug.Log(error.ErrorMessage);
            gameController.gui.ShowAlertPopup("That coupon is FAKE!! Sad!");
        });
    }

    /// <summary>
    /// Builds a one-shot or repeating notification that fires the given number of seconds after the
    /// current local time. The text is the only content that changes between calls.
    /// </summary>
    private VoxelBusters.NativePlugins.CrossPlatformNotification CreateNotification(string text, long _fireAfterSec, eNotificationRepeatInterval _repeatInterval)
    {
        // Adding custom data
        IDictionary _customData = new Dictionary<string, string>();
        _customData["data"] = "custom data";

        CrossPlatformNotification.iOSSpecificProperties iosProperties = new CrossPlatformNotification.iOSSpecificProperties
        {
            HasAction = true,
            AlertAction = "alert action"
        };

        CrossPlatformNotification.AndroidSpecificProperties androidProperties = new CrossPlatformNotification.AndroidSpecificProperties
        {
            ContentTitle = "High Profits",
            LargeIcon = "hp_app_notification_icon"
        };

        CrossPlatformNotification _notification = new CrossPlatformNotification()
        {
            AlertBody = text,
            FireDate = System.DateTime.Now.AddSeconds(_fireAfterSec),
            RepeatInterval = _repeatInterval,
            UserInfo = _customData,
            iOSProperties = iosProperties,
            AndroidProperties = androidProperties
        }; return _notification;
    }

    /// <summary>
    /// Returns the ID that the notification service assigns; it is stored in ppi so that the
    /// notification can be cancelled later.
    /// </summary>
    private string ScheduleLocalNotification(VoxelBusters.NativePlugins.CrossPlatformNotification _notification)
    {
        return NPBinding.NotificationService.ScheduleLocalNotification(_notification);
    }

    /// <summary>
    /// Asks for a store review only when the rate-my-app feature is enabled in the plugin settings.
    /// </summary>
    public void AskForReviewNow()
    {
        if (NPSettings.Utility.RateMyApp.IsEnabled)
        {
            NPBinding.Utility.RateMyApp.AskForReviewNow();
        }
    }
}
