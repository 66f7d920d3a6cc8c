// Stands in for Steamworks.NET's SteamUtils, SteamUser and SteamFriends: the app and the user logged in to
// the in-process Steam client, and the overlay (printed to the console).
using System;

namespace Steamworks
{
    public static class SteamUtils
    {
        public static AppId_t GetAppID()
        {
            return new AppId_t(480); // the SDK's test app id, as in a steam_appid.txt
        }
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID()
        {
            return new CSteamID(76561197960265729UL); // individual account 1, public universe
        }
    }

    public static class SteamFriends
    {
        public static string GetPersonaName()
        {
            return Environment.UserName;
        }

        public static void ActivateGameOverlay(string pchDialog)
        {
            Console.Out.WriteLine("[steam overlay] " + pchDialog);
        }

        public static void ActivateGameOverlayToWebPage(string pchURL)
        {
            Console.Out.WriteLine("[steam overlay] " + pchURL);
        }
    }
}
