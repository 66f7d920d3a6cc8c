/*
 * Base coin pickup: on touch it shows its value above the player, plays a collect sound and
 * sometimes a voice line.
 */
using UnityEngine;

public class Coin : Resource
{
	
	protected int value = 20000;
	protected int spinnerCharge = 10;

	public string type;
	public override void Start()
	{
		lockerSpoken = true;
		base.Start();
		anim.animate(-1);
	}
	
	public override void collected()
	{
		
		string thing = value.ToString("n0");
		TextManager.instance.show(GameObject.Find("player"), thing, 3);
		player.collectedAudio.PlayOneShot(library.UI_Collect_Resource_01SFX);

		// The range here is 0 to 19, so this is a 1 in 20 chance.
		if (Random.Range(0, 20) == 1)
		{
			player.hurtAudio.PlayOneShot(library.iLikeMoneySFX);
		}
		
		base.collected();
	}

	public override void Update()
	{
		anim.animate(-1);
		base.Update();
	}
	
}
