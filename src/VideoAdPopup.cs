/*
 * Ad offer popup: Initialize fills the title, content and bonus texts and stores the handler.
 * Watch only reports and leaves the popup open. Close reports and then hides it.
 */
using UnityEngine;
using UnityEngine.UI;


public class VideoAdPopup : SimpleAnimatedPopup {

    public enum Result {
        Watch,
        Close
    }

    public delegate void VideoAdPopupHandler(Result result);

   
    [SerializeField] private Button watchButton = null;
    [SerializeField] private Button closeButton = null;

    [SerializeField] private Text titleText = null;
    [SerializeField] private Text contentText = null;
    [SerializeField] private Text bonusText = null;

    private VideoAdPopupHandler handler = null;
        
    /// <summary>
    /// The handler is replaced on every call, and null is allowed, in which case the buttons only
    /// do their hiding.
    /// </summary>
    public void Initialize(string title, string content, string bonus, VideoAdPopupHandler handler) {

        titleText.text = title;
        contentText.text = content;
        bonusText.text = bonus;
        this.handler = handler;
    }

    private void SetResult(Result result) {
        if (handler != null) {
            handler(result);
        }
    }
	
	/// <summary>
	/// Watch does not hide the popup, so the handler decides what happens next.
	/// </summary>
	private void OnWatchButtonClicked() {
		SetResult(Result.Watch);
	}
	/// <summary>
	/// The handler runs before Hide, while the popup is still shown.
	/// </summary>
	private void OnCloseButtonClicked() {
        SetResult(Result.Close);
        Hide();
	}
    
	private void Awake() {
		watchButton.onClick.AddListener(OnWatchButtonClicked);
		closeButton.onClick.AddListener(OnCloseButtonClicked);
	}
	    
}
