/*
 * Offers a boss for one mine: three buy buttons when no boss is hired, or three swap buttons when
 * one is, all showing the same cost. A buy succeeds at once if Initialize said the player can
 * afford it; otherwise an alert reports Cancel. A swap plays an ad, and only a finished ad reports
 * the chosen slot. Results reach the caller through the stored Managerhandler as Buy1 to Buy3 or
 * Cancel, and the popup hides itself after each of these reports.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using PlayFab;

public class HireManagerPopup : SimpleAnimatedPopup
{
    public enum Result
    {
        Buy1,
        Buy2,
        Buy3,
        Cancel
    }

    public delegate void Managerhandler(Result result);

    [SerializeField] private Text mineIndexText;
    [SerializeField] private Text descriptionText;
    [SerializeField] private Text watchVideoText;
    [SerializeField] private Text managerCostText1;
    [SerializeField] private Text managerCostSuffixText1;
    [SerializeField] private Text effectText1;
    [SerializeField] private Text managerCostText2;
    [SerializeField] private Text managerCostSuffixText2;
    [SerializeField] private Text effectText2;
    [SerializeField] private Text managerCostText3;
    [SerializeField] private Text managerCostSuffixText3;
    [SerializeField] private Text effectText3;

    [SerializeField] private Button buyButton1;
    [SerializeField] private Button buyButton2;
    [SerializeField] private Button buyButton3;
    [SerializeField] private Button swapButton1;
    [SerializeField] private Button swapButton2;
    [SerializeField] private Button swapButton3;
    [SerializeField] private Button cancelButton;

    private Managerhandler managerHandler;
    private AdsController _adsController;

    private bool managerHired;
    private bool affordToBuy;
    private bool watchedVideo;
    /// <summary>
    /// Slot (1 to 3) of the last swap button pressed, kept until the ad result arrives in
    /// AdsHandler.
    /// </summary>
    private int bossIndexToswap;

    private void SetResult(Result result)
    {
        if (managerHandler != null)
            managerHandler(result);
    }

    public void Initialize(int shaftIndex, double managerCost, bool managerHired, bool affordToBuy, Managerhandler managerHandler)
    {
        this.managerHired = managerHired;
        this.affordToBuy = affordToBuy;

        // A null handler keeps the one from an earlier Initialize call rather than clearing it.
        if (managerHandler != null)
            this.managerHandler = managerHandler;
        
        buyButton1.gameObject.SetActive(!managerHired);
        buyButton2.gameObject.SetActive(!managerHired);
        buyButton3.gameObject.SetActive(!managerHired);
        swapButton1.gameObject.SetActive(managerHired);
        swapButton2.gameObject.SetActive(managerHired);
        swapButton3.gameObject.SetActive(managerHired);

        buyButton1.interactable = true;
        buyButton2.interactable = true;
        buyButton3.interactable = true;

        // shaftIndex is zero-based: 0 displays as "Mine #1 Boss".
        mineIndexText.text = "Mine #" + (shaftIndex+1) + " Boss";
        descriptionText.text = "Bonus boost --  plus automates collection of idle cash when the game is closed.";
        if (managerHired)
        {
        	descriptionText.text = "Swap the boss out for another terrific boss.";
        	watchVideoText.gameObject.SetActive(true);
        }
        else
        {
        	watchVideoText.gameObject.SetActive(false);
        }
        // The same cost fills all three slots, each split over two texts by calls that differ only
        // in their two flags.
        managerCostText1.text = NumberUtils.GetNumberString(managerCost, false, true, 1000d);
        managerCostSuffixText1.text = NumberUtils.GetNumberString(managerCost, true, false, 1000d);

        managerCostText2.text = NumberUtils.GetNumberString(managerCost, false, true, 1000d);
        managerCostSuffixText2.text = NumberUtils.GetNumberString(managerCost, true, false, 1000d);
        
        managerCostText3.text = NumberUtils.GetNumberString(managerCost, false, true, 1000d);
        managerCostSuffixText3.text = NumberUtils.GetNumberString(managerCost, true, false, 1000d);

    }

    /// <summary>
    /// A swap always goes through an ad; the reward is granted later in AdsHandler, not here.
    /// </summary>
    private void OnSwapButtonClicked(int val)
    {
    	Singleton<GameController>.Instance.platformUtils.SendEvent("Watch Video Boss Change");

        _adsController.ShowAd();
        bossIndexToswap = val;
    }

    private void OnBuyButtonClicked(int val)
    {
    	
        // affordToBuy is the value given to Initialize and is not checked again at click time.
        if (affordToBuy)
        {
        	BuyBossByIndex(val);
            Hide();
        }
        else
        {
            // When the boss is unaffordable, dismissing the alert reports Cancel and closes this
            // popup as well.
            Facade.I.Popups.ShowAlertPopup("Can't afford a boss yet! Sad!!!",
                result =>
                {
                    SetResult(Result.Cancel);
                    Hide();
                },
                "OK", null, 0);
        }
    }

    /// <summary>
    /// Maps button slots 1, 2 and 3 to Buy1, Buy2 and Buy3; any other index reports nothing.
    /// </summary>
    private void BuyBossByIndex(int index)
    {
    	if (index == 1)
    	{
    		SetResult(Result.Buy1);
    	}
    	else if (index == 2)
    	{
    		SetResult(Result.Buy2);
    	}
    	else if (index == 3)
    	{
    		SetResult(Result.Buy3);
    	}
    }


    private void OnCancelButtonClicked()
    {
        SetResult(Result.Cancel);

        Hide();
    }

    private void AdsHandler(ShowResult result)
    {
        // Only a finished ad buys the stored slot and closes the popup; a skipped or failed ad
        // just logs and leaves the popup open.
        switch (result)
        {
            case ShowResult.Finished:

                BuyBossByIndex(bossIndexToswap);
                Hide();
                Debug.Log("Video completed - Offer a reward to the player");
                break;
            case ShowResult.Skipped:
                Debug.Log("Video was skipped - Do NOT reward the player");
                break;
            case ShowResult.Failed:
                Debug.Log("Video failed to show");
                break;
        }
    }

    /// <summary>
    /// Relies on Awake having found _adsController, which Unity runs before OnEnable; this needs an
    /// AdsController in the scene.
    /// </summary>
    private void OnEnable()
    {
        _adsController.AdsManager.OnAdHandleResult += AdsHandler;
    }

    private void OnDisable()
    {
        _adsController.AdsManager.OnAdHandleResult -= AdsHandler;
    }

    private void Awake()
    {
        // Each lambda fixes its slot number, 1 to 3, which BuyBossByIndex later turns into a
        // result.
        buyButton1.onClick.AddListener(() => OnBuyButtonClicked(1));
        buyButton2.onClick.AddListener(() => OnBuyButtonClicked(2));
        buyButton3.onClick.AddListener(() => OnBuyButtonClicked(3));
        swapButton1.onClick.AddListener(() => OnSwapButtonClicked(1));
        swapButton2.onClick.AddListener(() => OnSwapButtonClicked(2));
        swapButton3.onClick.AddListener(() => OnSwapButtonClicked(3));
        cancelButton.onClick.AddListener(OnCancelButtonClicked);
        _adsController = FindObjectOfType<AdsController>();
    }
}
