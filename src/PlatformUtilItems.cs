/*
 * Holds string ids, timers and flags as one serializable object that PersistancePays saves and
 * loads whole.
 */
using UnityEngine;

[System.Serializable]
public class PlatformUtilItems{

    public PlatformUtilItems()
    {

    }

	/// <summary>
	/// Strings start empty rather than null.
	/// </summary>
	public string id1 = string.Empty,
        id2 = string.Empty,
        id3 = string.Empty,
        id4 = string.Empty,
        id5 = string.Empty;
    public string unlock = string.Empty;
    
    public double videoBonusTimeLeft420 = 0.0;

	public bool purchasedBefore = false;    
	public double timeToUnlock = 0.0;

	public bool showedPrivacy = false;	
}
