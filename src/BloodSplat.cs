/*
 * Plays a looping blood-splat animation at 30 fps on this object's mesh and destroys the object
 * when the controller reports completion. setAnimation must run before the first Update.
 */
using UnityEngine;

public class BloodSplat : MonoBehaviour
{
		private AnimController		anim;
			
		public void setAnimation( string to )
		{
				anim = new AnimController(AnimManager.instance.bloodSplat,GetComponent<MeshFilter>(),15);
				anim.fps = 30F;
				anim.setAnimation(to,"loop");
				anim.animate();
				anim.onComplete = new AnimController.MyDelegate(kill);
		}
		
		private void kill()
		{
				Destroy(gameObject);
		}
		
		void Update ()
		{
				anim.animate();
		}
}
