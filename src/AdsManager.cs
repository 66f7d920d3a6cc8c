using UnityEngine;
using UnityEngine.Advertisements;

namespace monetization
{
    /// <summary>
    /// Shows rewarded videos through Unity Ads and tells every listener how each one ended.
    /// </summary>
    public class AdsManager
    {
        public delegate void AdResultHandler(ShowResult result);

        public event AdResultHandler OnAdHandleResult;

        public AdsManager(string gameId, bool testMode)
        {
            Advertisement.Initialize(gameId, testMode);
        }

        // An ad that is not ready yet counts as failed.
        public void ShowRewardedAd(string placementId)
        {
            if (!Advertisement.IsReady(placementId))
            {
                HandleShowResult(ShowResult.Failed);
                return;
            }
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(placementId, options);
        }

        private void HandleShowResult(ShowResult result)
        {
            if (OnAdHandleResult != null)
            {
                OnAdHandleResult(result);
            }
        }
    }
}
