/*
 * Lists per-mine profits as instantiated MineStatItem rows, plus total extraction, total shipping
 * and a planet title. Initialize builds the rows and fills the labels, and UpdateMineStateItemList
 * refreshes the row values in place. OK reports, hides the popup, then destroys the rows. Awake
 * starts a coroutine that replays a sound every 1.7 seconds while the component runs.
 */
using PlayFab.Internal;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class StatsPopup : SimpleAnimatedPopup {


    public enum Result {
        OkButton
    }

    public delegate void StateHandler(Result result);

    [SerializeField] private Transform ContentRoot = null;

    [SerializeField] private Button okButton = null;

    [SerializeField] private Text planetNameText = null;
    [SerializeField] private Text m_TotalExtractionText;
    [SerializeField] private Text m_TotalSippingText;


    private StateHandler statHandler = null;
    private List<MineStatItem> mineStatItemList = null;
    /// <summary>
    /// Each call starts a new row list, creating one row per dictionary entry in enumeration order.
    /// The content is then scrolled back to the top by zeroing its local y.
    /// </summary>
    public void Initialize(Dictionary<int, double> unlockedMinesProfits, double totalExtraction, double totalShipping,  string planetName,int blowUpLevel, StateHandler statHandler) 
    {
        mineStatItemList = new List<MineStatItem>();
        foreach (KeyValuePair<int, double> item in unlockedMinesProfits)
        {
            AddItem(item.Key, item.Value);
        }
        ContentRoot.transform.localPosition = new Vector3(ContentRoot.transform.localPosition.x, 0, ContentRoot.transform.localPosition.z);
        this.statHandler = statHandler;

        // Levels are shown one-based, so blowUpLevel 0 reads "Blow Up Level 1".
        planetNameText.text = planetName + " - Blow Up Level " + (blowUpLevel + 1);
        m_TotalExtractionText.text = NumberUtils.GetNumberString(totalExtraction, false, false) + " /s";
        m_TotalSippingText.text = NumberUtils.GetNumberString(totalShipping, false, false) + " /s";
    }

    //Update Stat Popup x second a little bit order to see raising values
    public void UpdateMineStateItemList(Dictionary<int, double> unlockedMinesProfits)
    {
        // Rows are looked up by list position, so the dictionary must contain keys 0 to Count-1. A
        // missing key throws KeyNotFoundException. Initialize must have run first, or the list is
        // null.
        for (int i = 0; i < mineStatItemList.Count; i++)
        {
            mineStatItemList[i].Initialize(i, unlockedMinesProfits[i]);
        }
    }
    /// <summary>
    /// Destroys every row's GameObject, then empties the list, so a later Initialize starts with no
    /// rows.
    /// </summary>
    public void Clear() 
    {
        foreach (MineStatItem mineStatItem in mineStatItemList)
        {
            Destroy(mineStatItem.gameObject);
        }
        mineStatItemList.Clear();
    }
    

    private void SetResult(Result result) {
        if (statHandler != null) {
            statHandler(result);
        }
        Hide();
    }
    private void AddItem(int id, double amount) 
    {                   
            MineStatItem item = CreateStatItem(id, amount);
            mineStatItemList.Add(item);
    }
    private MineStatItem CreateStatItem(int id, double amount)
    {
            MineStatItem item = Facade.I.Resources.InstantiatePrefab<MineStatItem>("Gui/Items/MineStatItem", ContentRoot);
            item.Initialize(id, amount);

            return item;
    }
    /// <summary>
    /// The handler and Hide run before the rows are destroyed.
    /// </summary>
    private void OnOkButtonClicked()
    {
        SetResult(Result.OkButton);
        Clear();
    }

    private void Awake() {
        okButton.onClick.AddListener(OnOkButtonClicked);
        StartCoroutine(PlaySound());
    }

    /// <summary>
    /// Restarts itself after each wait, so the sound repeats until Unity stops the coroutine, for
    /// example when the GameObject is deactivated or destroyed.
    /// </summary>
    IEnumerator PlaySound()
    {
        AudioManager.instance.PlaySound("Building_Rotate_LP_01");
        yield return new WaitForSeconds(1.7f);
        StartCoroutine(PlaySound());
    }
}
