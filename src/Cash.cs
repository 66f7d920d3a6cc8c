/*
 * Cash pickup: on touch it shows its value above the player, plays a jingle and announcement,
 * destroys itself, then saves player data.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cash : Resource
{
	public int value = 250000;

	public override void collected ()
	{
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		// n0 adds thousands separators.
		string sf = value.ToString("n0");
		TextManager.instance.show(GameObject.Find("player"), sf, 3);
		player.collectedAudio.PlayOneShot(library.UI_Powerup_Jingle_LP_04SFX);
		GameObject.Find("GameManager").GetComponent<GameManager>().announce(library.LoadedSFX, true);
		base.collected ();
		gm.GetComponent<SaveLoad>().SavePlayerData();
	}
}
