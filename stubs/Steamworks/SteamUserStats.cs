// Stands in for Steamworks.NET's SteamUserStats: achievements of the app and leaderboards, kept in memory
// by the in-process Steam client; results come back through SteamAPI.RunCallbacks.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        private sealed class Leaderboard
        {
            public string name;
            public Dictionary<ulong, int> scores = new Dictionary<ulong, int>(); // by SteamID
        }

        // The app's achievements as set up on the back-end: API name, display name, description.
        private static readonly string[] s_schema =
        {
            "ACH_COMPLETE_CHALLENGE_1", "You're A Reader!", "Complete challenge 1",
            "ACH_COMPLETE_CHALLENGE_3", "I Can Click Stuff!", "Complete challenge 3",
            "ACH_COMPLETE_CHALLENGE_11", "Droid Boss", "Complete challenge 11",
            "ACH_COMPLETE_CHALLENGE_15", "Two Way Wutt", "Complete challenge 15",
            "ACH_COMPLETE_CHALLENGE_22", "On a Roll!", "Complete challenge 22",
            "ACH_COMPLETE_CHALLENGE_40", "The Last Ten", "Complete challenge 40",
            "ACH_COMPLETE_CHALLENGE_50", "The O'Face Cup", "Complete challenge 50",
            "ACH_PLAY_CUSTOM_CHALLENGE", "Part of the Team", "Play a Custom Challenge",
            "ACH_SAVE_CUSTOM_CHALLENGE", "Creative Genius", "Save a Custom Challenge",
            "ACH_UNLOCK_DOC_PEAPOT", "Fluid Merchant", "Unlock Doc Peapot",
            "ACH_UNLOCK_UNLIMITED_INVENTORY", "iLikeStuff", "Unlock Unlimited Inventory Space",
            "ACH_HAVE_5_MADICHIN", "Ninja Hoarding", "Have in Inventory 5x Madichin",
            "ACH_HAVE_9_CANNON_MESSES", "Messy B@stard", "Have in Inventory 9x Cannon Mess",
            "ACH_25_GOLD_SCORES", "uLikeMoney!", "Beat GOLD scores on 25 challenges",
            "ACH_HAVE_99_SYRINGES", "Vitamin HP Addict!", "Have in Inventory 99x Syringes",
            "ACH_HIGH_SCORE_1000000000", "A One Percenter", "Submit a high score over $1,000,000,000",
            "ACH_COMPLETE_WITHOUT_DYING", "High Five Squid Hands", "Complete Challenges 1 to 50 without dying",
        };

        private static bool s_statsLoaded;
        private static readonly HashSet<string> s_achieved = new HashSet<string>();
        private static readonly List<string> s_unstored = new List<string>();
        private static readonly List<Leaderboard> s_boards = new List<Leaderboard>(); // handle = index + 1
        private static readonly List<LeaderboardEntry_t[]> s_downloads = new List<LeaderboardEntry_t[]>();

        private static int Find(string name)
        {
            for (int i = 0; i < s_schema.Length; i += 3)
            {
                if (s_schema[i] == name)
                {
                    return i;
                }
            }
            return -1;
        }

        private static ulong GameID()
        {
            return new CGameID(SteamUtils.GetAppID()).m_GameID;
        }

        public static bool RequestCurrentStats()
        {
            CallbackDispatcher.Post(() =>
            {
                s_statsLoaded = true;
                UserStatsReceived_t received = new UserStatsReceived_t();
                received.m_nGameID = GameID();
                received.m_eResult = EResult.k_EResultOK;
                return received;
            });
            return true;
        }

        // Sends the achievements set since the last store; fails before the stats are received.
        public static bool StoreStats()
        {
            if (!s_statsLoaded)
            {
                return false;
            }
            foreach (string name in s_unstored)
            {
                UserAchievementStored_t stored = new UserAchievementStored_t();
                stored.m_nGameID = GameID();
                stored.m_rgchAchievementName = name;
                CallbackDispatcher.Post(() => stored);
            }
            s_unstored.Clear();
            UserStatsStored_t done = new UserStatsStored_t();
            done.m_nGameID = GameID();
            done.m_eResult = EResult.k_EResultOK;
            CallbackDispatcher.Post(() => done);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            if (!s_statsLoaded || Find(pchName) < 0)
            {
                return false;
            }
            if (s_achieved.Add(pchName))
            {
                s_unstored.Add(pchName);
            }
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = s_achieved.Contains(pchName);
            return s_statsLoaded && Find(pchName) >= 0;
        }

        public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
        {
            int i = Find(pchName);
            if (i < 0)
            {
                return "";
            }
            return pchKey == "name" ? s_schema[i + 1] : pchKey == "desc" ? s_schema[i + 2] : "";
        }

        // Finds the board by name, creating it (best score first) the first time.
        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            // Steam's FindLeaderboard reports m_bLeaderboardFound 0 for an unknown name and
            // creates a board only through FindOrCreateLeaderboard; this stub always creates one.
            return CallbackDispatcher.Call(() =>
            {
                int i = s_boards.FindIndex(b => b.name == pchLeaderboardName);
                if (i < 0)
                {
                    s_boards.Add(new Leaderboard { name = pchLeaderboardName });
                    i = s_boards.Count - 1;
                }
                LeaderboardFindResult_t found = new LeaderboardFindResult_t();
                found.m_hSteamLeaderboard = new SteamLeaderboard_t((ulong)i + 1);
                found.m_bLeaderboardFound = 1;
                return found;
            });
        }

        private static Leaderboard Board(SteamLeaderboard_t hSteamLeaderboard)
        {
            ulong h = hSteamLeaderboard.m_SteamLeaderboard;
            return h >= 1 && h <= (ulong)s_boards.Count ? s_boards[(int)h - 1] : null;
        }

        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            return CallbackDispatcher.Call(() =>
            {
                // pScoreDetails is ignored and only m_bSuccess is set. Steam also stores the
                // details and fills in the score, whether it changed, and the new rank.
                LeaderboardScoreUploaded_t uploaded = new LeaderboardScoreUploaded_t();
                Leaderboard board = Board(hSteamLeaderboard);
                if (board != null)
                {
                    ulong user = SteamUser.GetSteamID().m_SteamID;
                    int old;
                    bool keepOld = eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest
                        && board.scores.TryGetValue(user, out old) && old >= nScore;
                    if (!keepOld)
                    {
                        board.scores[user] = nScore;
                    }
                    uploaded.m_bSuccess = 1;
                }
                return uploaded;
            });
        }

        // GlobalAroundUser: ranks from the user's rank + nRangeStart to + nRangeEnd; none if the user has no score.
        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            // eLeaderboardDataRequest is ignored, so every request is served as GlobalAroundUser.
            // Steam's Global takes nRangeStart and nRangeEnd as absolute ranks counted from 1.
            return CallbackDispatcher.Call(() =>
            {
                List<LeaderboardEntry_t> entries = new List<LeaderboardEntry_t>();
                Leaderboard board = Board(hSteamLeaderboard);
                if (board != null)
                {
                    List<KeyValuePair<ulong, int>> ranked = new List<KeyValuePair<ulong, int>>(board.scores);
                    ranked.Sort((a, b) => b.Value.CompareTo(a.Value));
                    int me = ranked.FindIndex(p => p.Key == SteamUser.GetSteamID().m_SteamID);
                    if (me >= 0)
                    {
                        int last = Math.Min(ranked.Count - 1, me + nRangeEnd);
                        for (int i = Math.Max(0, me + nRangeStart); i <= last; i++)
                        {
                            LeaderboardEntry_t entry = new LeaderboardEntry_t();
                            entry.m_steamIDUser = new CSteamID(ranked[i].Key);
                            entry.m_nGlobalRank = i + 1;
                            entry.m_nScore = ranked[i].Value;
                            entries.Add(entry);
                        }
                    }
                }
                s_downloads.Add(entries.ToArray());
                LeaderboardScoresDownloaded_t downloaded = new LeaderboardScoresDownloaded_t();
                downloaded.m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t((ulong)s_downloads.Count);
                downloaded.m_cEntryCount = entries.Count;
                return downloaded;
            });
        }

        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            pLeaderboardEntry = default(LeaderboardEntry_t);
            ulong h = hSteamLeaderboardEntries.m_SteamLeaderboardEntries;
            if (h < 1 || h > (ulong)s_downloads.Count || index < 0 || index >= s_downloads[(int)h - 1].Length)
            {
                return false;
            }
            pLeaderboardEntry = s_downloads[(int)h - 1][index];
            return true;
        }

        public static SteamAPICall_t GetNumberOfCurrentPlayers()
        {
            return CallbackDispatcher.Call(() =>
            {
                NumberOfCurrentPlayers_t players = new NumberOfCurrentPlayers_t();
                players.m_bSuccess = 1;
                players.m_cPlayers = 1; // the one client, in this process
                return players;
            });
        }
    }
}
