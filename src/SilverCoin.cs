/*
 * Silver coin: creates its animation first, as Coin.Start animates it, then sets value 25000 and a
 * middle sink.
 */
using UnityEngine;

public class SilverCoin : Coin
{
	// Use this for initialization
	public override void Start()
	{
		type = "silver";
		anim = new AnimController(AnimManager.instance.silverCoin, this.GetComponent<MeshFilter>());
		base.Start();

		jointSpeed = .05f;
		value = 25000;
		spinnerCharge = 60;
		sinkSpeed = .0225f;
		
	}
}
