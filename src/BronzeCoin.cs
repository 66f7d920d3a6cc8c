/*
 * Bronze coin: builds its animation before Coin.Start animates it, then sets value 10000 and the
 * slowest sink.
 */
using UnityEngine;

public class BronzeCoin : Coin
{
	public override void Start()
	{
		type = "bronze";
		anim = new AnimController(AnimManager.instance.bronzeCoin, this.GetComponent<MeshFilter>());
		anim.setAnimation("still", "loop");
		anim.animate(-1);
		
		base.Start();

		jointSpeed = .05f;
		value = 10000;
		spinnerCharge = 30;
		sinkSpeed = .015f;
		

	}

}
