/*
 * Gold coin: creates its animation before Coin.Start animates it, then sets value 50000 and the
 * fastest sink.
 */
using UnityEngine;

public class GoldCoin : Coin
{
	// Use this for initialization
	public override void Start()
	{
		type = "gold";
		anim = new AnimController(AnimManager.instance.goldCoin, this.GetComponent<MeshFilter>());
		base.Start();

		jointSpeed = .05f;
		value = 50000;
		spinnerCharge = 60;
		sinkSpeed = .0300f;
		
	}
	

}
