/*
 * Projectile variant with splash range 1 and the Library's splat effect on impact.
 */
using UnityEngine;

public class RustProjectile : Projectile
{
		public override void Awake()
		{
			base.Awake();
			
			splashRange = 1;
			
	    ps = GameObject.Find ("Library").GetComponent<Library>().toonSplatt03;
	}
}
