/*
 * Requires a Canvas on the same GameObject and exposes, read-only, the two containers set in the
 * inspector for popups and views.
 */
using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class RootView : MonoBehaviour {

    [SerializeField] private RectTransform popupContainer;
    [SerializeField] private RectTransform viewContainer;

    public RectTransform PopupContainer {
        get { return popupContainer; }
    }

    public RectTransform ViewContainer {
        get { return viewContainer; }
    }

}
