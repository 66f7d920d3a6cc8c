using UnityEngine;
using monetization;

/// <summary>
/// The scene's store: BuyProduct buys a product, and IAPManager.OnAIPHandleResult reports each
/// one paid for; the payout config says what each pays.
/// </summary>
public class IAPController : MonoBehaviour
{
    [SerializeField] private IAPPayoutConfig iapPayoutConfig = new IAPPayoutConfig();

    private IAPManager iapManager;

    public IAPManager IAPManager
    {
        get
        {
            if (iapManager == null)
            {
                iapManager = new IAPManager(iapPayoutConfig);
            }
            return iapManager;
        }
    }

    private void Awake()
    {
        // Starts the store, whose answer comes a frame later.
        _ = IAPManager;
    }

    public void BuyProduct(string productId)
    {
        IAPManager.BuyProduct(productId);
    }
}
