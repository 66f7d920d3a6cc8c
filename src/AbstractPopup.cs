/*
 * Popup base class whose animation hooks default to null and whose Hide defers to the popup
 * manager.
 */
using UnityEngine;

public class AbstractPopup : MonoBehaviour
{
    public virtual YieldInstruction AnimateIn()
    {
        return null;
    }

    public virtual YieldInstruction AnimateOut()
    {
        return null;
    }

    protected void Hide()
    {
        Facade.I.Popups.HidePopup(this);
    }
}
