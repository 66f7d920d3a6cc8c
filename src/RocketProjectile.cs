using UnityEngine;

public class RocketProjectile : Projectile
{
	public AnimController anim;
	
	private int type;
	
	public override void Awake()
	{
		base.Awake();
		
		splashRange = 64;
		
		// Turned off so the rocket stays at its end point instead of bursting there.
		particleExplosion = false;
	}

	// Use this for initialization
	public override void Start ()
	{
			// Picks one of fly1 to fly3; the int upper bound of 4 is excluded.
			type = Random.Range(1,4);
			
			anim = new AnimController(AnimManager.instance.rockets,GetComponent<MeshFilter>(),15);
			anim.setAnimation("fly"+type,"loop");
			
			base.Start();
	}
		
	// Update is called once per frame
	public override void Update ()
	{
			// Advances the animation before the base class may destroy the object in the same
			// frame.
			anim.animate();
			base.Update();
	}
}
