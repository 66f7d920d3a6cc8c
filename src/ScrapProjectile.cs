/*
 * Physics debris that applies a force queued by setForce once, rescales itself each frame from
 * size, and destroys itself three seconds after Start.
 */
using UnityEngine;

public class ScrapProjectile : MonoBehaviour
{
		private float createdAt;
		public GameObject projectile;
		
		public bool isAI;
		
		private Vector2 forceSet;
		
		public float size = 1F;

    private void Start()
    {
			createdAt = Time.time;
	
			// Whichever of Start or Update first sees a queued force applies it, then clears it so
			// that it acts only once.
			if ( Mathf.Abs(forceSet.x) > 0 || Mathf.Abs(forceSet.y) > 0 )
			{
					GetComponent<Rigidbody2D>().AddForce(forceSet);
					forceSet = Vector2.zero;
			}
    }
	
		void Update ()
		{
				if ( Mathf.Abs(forceSet.x) > 0 || Mathf.Abs(forceSet.y) > 0 )
				{
						GetComponent<Rigidbody2D>().AddForce(forceSet);
						forceSet = Vector2.zero;
				}
			
				transform.localScale = new Vector3(0.6F*size,0.5F*size,size);
				
				if ( createdAt < Time.time - 3 )
				{
						Destroy(gameObject);
				}
				
				// At size 1/8 or less the object moves to layer 0.
				if ( size <= 1/8F ) 
				{
						gameObject.layer = 0;				
				}
		}
		
		public void setForce( Vector3 force )
		{
				forceSet = new Vector2(force.x, force.y);
		}
}
