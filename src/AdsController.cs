using UnityEngine;
using monetization;

/// <summary>
/// The scene's ad player: ShowAd plays a rewarded video, and AdsManager.OnAdHandleResult reports
/// whether it was finished, skipped or failed.
/// </summary>
public class AdsController : MonoBehaviour
{
    [SerializeField] private string gameId = "YOUR_ADS_APP_ID";
    [SerializeField] private string placementId = "rewardedVideo";
    [SerializeField] private bool testMode;

    private AdsManager adsManager;

    // Made on first use, since listeners subscribe from their own Awake and OnEnable.
    public AdsManager AdsManager
    {
        get
        {
            if (adsManager == null)
            {
                adsManager = new AdsManager(gameId, testMode);
            }
            return adsManager;
        }
    }

    private void Awake()
    {
        // Starts Unity Ads, so a video is ready when first asked for.
        _ = AdsManager;
    }

    public void ShowAd()
    {
        AdsManager.ShowRewardedAd(placementId);
    }
}
