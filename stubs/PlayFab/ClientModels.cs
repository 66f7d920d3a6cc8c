// Stands in for the PlayFab SDK's PlayFab.ClientModels: the request and result types of the calls the game makes.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class LoginWithAndroidDeviceIDRequest
    {
        public string TitleId;
        public bool? CreateAccount;
        public string AndroidDeviceId;
    }

    /// <summary>
    /// Fewer fields than PlayFab's class, which also carries the session ticket and entity token of
    /// the login.
    /// </summary>
    public class LoginResult
    {
        public string PlayFabId;
        public bool NewlyCreated;
    }

    public class WriteClientPlayerEventRequest
    {
        public string EventName;
        public Dictionary<string, object> Body;
    }

    public class WriteEventResponse
    {
    }

    public class GetPlayerStatisticsRequest
    {
    }

    public class GetPlayerStatisticsResult
    {
        public List<StatisticValue> Statistics;
    }

    public class StatisticValue
    {
        public string StatisticName;
        public int Value;
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    public class UpdatePlayerStatisticsResult
    {
    }

    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
    }

    public class UpdateUserDataResult
    {
    }

    public class GetUserDataRequest
    {
        public string PlayFabId;
        public List<string> Keys;
    }

    public class GetUserDataResult
    {
        public Dictionary<string, UserDataRecord> Data;
    }

    public class UserDataRecord
    {
        public string Value;
    }

    public class GetUserInventoryRequest
    {
    }

    public class GetUserInventoryResult
    {
        public Dictionary<string, int> VirtualCurrency;
    }

    public class AddUserVirtualCurrencyRequest
    {
        public string VirtualCurrency;
        public int Amount;
    }

    public class SubtractUserVirtualCurrencyRequest
    {
        public string VirtualCurrency;
        public int Amount;
    }

    /// <summary>
    /// Empty here; PlayFab's result carries the new balance and the amount it changed by.
    /// </summary>
    public class ModifyUserVirtualCurrencyResult
    {
    }

    public class GetTitleDataRequest
    {
    }

    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }

    public class RedeemCouponRequest
    {
        public string CouponCode;
    }

    public class RedeemCouponResult
    {
        public List<ItemInstance> GrantedItems;
    }

    public class ItemInstance
    {
    }

    public class LinkCustomIDRequest
    {
        public string CustomId;
    }

    public class LinkCustomIDResult
    {
    }
}
