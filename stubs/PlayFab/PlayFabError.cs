// Stands in for the PlayFab SDK's PlayFabError and PlayFabErrorCode (only the codes this stand-in answers with).
using System.Collections.Generic;

namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        InvalidParams,
        AccountNotFound,
        AccountAlreadyLinked,
        LinkedAccountAlreadyClaimed,
        CouponCodeNotFound,
        NotAuthenticated
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails;
    }
}
