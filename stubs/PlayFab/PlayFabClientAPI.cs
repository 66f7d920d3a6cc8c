// Stands in for the PlayFab SDK's PlayFabClientAPI and, in memory in this process, for the PlayFab
// service behind it: accounts by device id, user data, statistics, virtual currency, title data,
// custom id links and player events. Answers reach the callbacks on a later frame.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        private class Account
        {
            public string PlayFabId;
            public string CustomId;
            public Dictionary<string, string> Data = new Dictionary<string, string>();
            public Dictionary<string, int> Statistics = new Dictionary<string, int>();
            public Dictionary<string, int> Currency = new Dictionary<string, int>();
        }

        private static readonly Dictionary<string, Account> devices = new Dictionary<string, Account>();
        private static readonly Dictionary<string, Account> customIds = new Dictionary<string, Account>();
        private static Account player;

        /// <summary>
        /// Accounts and the session live only in this process and are dropped on
        /// EngineHost.NewProgram, whereas the real service keeps accounts across runs.
        /// </summary>
        static PlayFabClientAPI()
        {
            EngineHost.NewProgram += () =>
            {
                devices.Clear();
                customIds.Clear();
                player = null;
            };
        }

        public static bool IsClientLoggedIn()
        {
            return player != null;
        }

        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(false, resultCallback, errorCallback, () =>
            {
                if (string.IsNullOrEmpty(request.AndroidDeviceId))
                    return Fail(PlayFabErrorCode.InvalidParams, "AndroidDeviceId is required");
                Account account;
                bool created = false;
                if (!devices.TryGetValue(request.AndroidDeviceId, out account))
                {
                    if (request.CreateAccount != true)
                        return Fail(PlayFabErrorCode.AccountNotFound, "User not found");
                    account = new Account { PlayFabId = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant() };
                    devices[request.AndroidDeviceId] = account;
                    created = true;
                }
                player = account;
                return new LoginResult { PlayFabId = account.PlayFabId, NewlyCreated = created };
            });
        }

        public static void WritePlayerEvent(WriteClientPlayerEventRequest request, Action<WriteEventResponse> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () =>
            {
                // The event is only printed and nothing is stored, unlike the real service, which
                // records it for the title.
                Console.WriteLine("[playfab] event " + request.EventName);
                return new WriteEventResponse();
            });
        }

        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () =>
            {
                // The request is not read, so every statistic of the player comes back with no
                // version set; the real call can be limited to named statistics.
                List<StatisticValue> values = new List<StatisticValue>();
                foreach (KeyValuePair<string, int> stat in player.Statistics)
                    values.Add(new StatisticValue { StatisticName = stat.Key, Value = stat.Value });
                return new GetPlayerStatisticsResult { Statistics = values };
            });
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () =>
            {
                foreach (StatisticUpdate stat in request.Statistics)
                    player.Statistics[stat.StatisticName] = stat.Value;
                return new UpdatePlayerStatisticsResult();
            });
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () =>
            {
                // A null value removes the key.
                foreach (KeyValuePair<string, string> item in request.Data)
                {
                    if (item.Value == null)
                        player.Data.Remove(item.Key);
                    else
                        player.Data[item.Key] = item.Value;
                }
                return new UpdateUserDataResult();
            });
        }

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () =>
            {
                // Another player's data is private to them.
                bool own = request.PlayFabId == null || request.PlayFabId == player.PlayFabId;
                Dictionary<string, UserDataRecord> data = new Dictionary<string, UserDataRecord>();
                foreach (KeyValuePair<string, string> item in player.Data)
                {
                    if (own && (request.Keys == null || request.Keys.Contains(item.Key)))
                        data[item.Key] = new UserDataRecord { Value = item.Value };
                }
                return new GetUserDataResult { Data = data };
            });
        }

        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // Only currency balances are filled and no items come back, unlike the real call,
            // which also returns the player's inventory.
            Send(true, resultCallback, errorCallback, () => new GetUserInventoryResult { VirtualCurrency = new Dictionary<string, int>(player.Currency) });
        }

        public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () => ChangeCurrency(request.VirtualCurrency, request.Amount));
        }

        public static void SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () => ChangeCurrency(request.VirtualCurrency, -request.Amount));
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // The title has no title data.
            Send(true, resultCallback, errorCallback, () => new GetTitleDataResult { Data = new Dictionary<string, string>() });
        }

        public static void RedeemCoupon(RedeemCouponRequest request, Action<RedeemCouponResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // The title has no coupons.
            Send(true, resultCallback, errorCallback, () => Fail(PlayFabErrorCode.CouponCodeNotFound, "Coupon code not found"));
        }

        public static void LinkCustomID(LinkCustomIDRequest request, Action<LinkCustomIDResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Send(true, resultCallback, errorCallback, () =>
            {
                Account owner;
                if (string.IsNullOrEmpty(request.CustomId))
                    return Fail(PlayFabErrorCode.InvalidParams, "CustomId is required");
                // A custom id already held by another account always fails here; the real request
                // can force the link.
                if (customIds.TryGetValue(request.CustomId, out owner) && owner != player)
                    return Fail(PlayFabErrorCode.LinkedAccountAlreadyClaimed, "Custom ID is linked to another account");
                if (player.CustomId != null && player.CustomId != request.CustomId)
                    return Fail(PlayFabErrorCode.AccountAlreadyLinked, "Account already has a custom ID");
                player.CustomId = request.CustomId;
                customIds[request.CustomId] = player;
                return new LinkCustomIDResult();
            });
        }

        private static object ChangeCurrency(string code, int amount)
        {
            int balance;
            player.Currency.TryGetValue(code, out balance);
            player.Currency[code] = balance + amount;
            // The result comes back empty, where the real service reports the new balance.
            return new ModifyUserVirtualCurrencyResult();
        }

        private static PlayFabError Fail(PlayFabErrorCode code, string message)
        {
            return new PlayFabError { Error = code, ErrorMessage = message };
        }

        // The session is checked when the call is made; the service answers a frame later.
        private static void Send<TResult>(bool needsLogin, Action<TResult> resultCallback, Action<PlayFabError> errorCallback, Func<object> serve)
        {
            // A call that needs a session and has none gets a NotAuthenticated error through
            // errorCallback a frame later; the real SDK throws at once instead.
            bool allowed = !needsLogin || player != null;
            ServiceAnswers.Send(() =>
            {
                object answer = allowed ? serve() : Fail(PlayFabErrorCode.NotAuthenticated, "Must be logged in to call this method");
                PlayFabError error = answer as PlayFabError;
                if (error != null)
                {
                    if (errorCallback != null)
                        errorCallback(error);
                }
                else if (resultCallback != null)
                {
                    resultCallback((TResult)answer);
                }
            });
        }
    }
}
