/*
 * Moves a projectile along a quadratic Bezier curve from a start point to an end point,
 * interpolating z separately and optionally turning to face its motion. Once the curve parameter
 * reaches 1, it spawns an impact effect and destroys itself unless particleExplosion is off. Call
 * setStartPoint before setEndPoint, because the control point is derived from both points.
 * Subclasses swap the effect prefab and splash range in Awake.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
		public bool isAI;
		
  	public GameObject 	spawnedBy;	
	
		protected float StartPointX;
		protected float StartPointY;
		protected float EndPointY;
		protected float ControlPointX = 20F;
		protected float ControlPointY = 50F;
		protected float EndPointX = 50F;
		protected float CurveX;
		protected float CurveY;
		protected float speed = 0.75F;
		protected float BezierTime;
		protected float realTime;
		protected float firstFrame;
		protected float initialZ;
		protected float goalZ = 5;
		protected int 	splashRange = 0;
		
		protected float buildAng;
		
	public float groundDistance = 1F;
	
	public float topArc;
	
	public bool followPath;
	
	public bool particleExplosion = true;
	
	public bool noScore;
		
		protected GameObject ps;
		protected Library library;
		
		public virtual void Awake()
		{
			library = GameObject.Find ("Library").GetComponent<Library>();
	    ps = library.toonBang03;
		}
				
		public virtual void Start()
		{
			buildAng = spawnedBy.transform.eulerAngles.z;	
        GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue.projectiles;
				initialZ = transform.position.z;
		}
		
		public virtual void Update()
		{
				// With particleExplosion on, the projectile spawns its effect and is destroyed
				// once it has reached the end point; subclasses that turn it off stay there.
				if ( particleExplosion && BezierTime >= 1 )
				{
						Instantiate(ps, transform.position+new Vector3(0,0,-0.1F), Quaternion.Euler(new Vector3(0,0,buildAng)));
						Destroy(gameObject);
				}
				
			   // While firstFrame is positive the projectile holds still and counts it down in
			   // seconds; setStartPoint clears it.
			   if ( firstFrame > 0 )
				   firstFrame -= Time.deltaTime;
					else
	        {
						realTime = realTime+Time.deltaTime;
						// The curve parameter is elapsed flight time times speed, so at 0.75 the
						// flight takes about 1.33 seconds.
						BezierTime = realTime*speed;

						// Snapping exactly to the end point at 1 avoids overshooting the curve;
						// the next Update then spawns the effect.
						if ( BezierTime >= 1 )
			    		transform.position = new Vector3(EndPointX,EndPointY,goalZ);
			    		else
			    		{
			    			    float lastX = transform.position.x;
			    			    float lastY = transform.position.y;
			    	    	CurveX = Mathf.Pow((1-BezierTime),2) * StartPointX + 2*BezierTime*(1-BezierTime)*ControlPointX + Mathf.Pow(BezierTime,2)*EndPointX;
			    	    	CurveY = Mathf.Pow((1-BezierTime),2) * StartPointY + 2*BezierTime*(1-BezierTime)*ControlPointY + Mathf.Pow(BezierTime,2)*EndPointY;
			        		transform.position = new Vector3(CurveX,CurveY,Mathf.Lerp(initialZ,goalZ,BezierTime));
			     		
			     		  if ( followPath )
						  		{
										// Rotate to face direction of motion
										float angle = Mathf.Atan2(transform.position.y-lastY,transform.position.x-lastX)*180/Mathf.PI-90 ;
										transform.localRotation = Quaternion.Euler(0f,0f,angle);
									}
				}
			}
	}
	
		public void setStartPoint( Vector2 vec )
		{
			firstFrame = 0;
			// The start point is read from the transform's current position, together with its z.
			StartPointX = transform.position.x;
			StartPointY = transform.position.y;
			initialZ = transform.position.z;
		}

		public void setEndPoint( Vector3 vec, bool aimForGround = true )
		{
				EndPointX = vec.x;
				EndPointY = vec.y;
				// goalZ is kept 0.001 below the target's z.
				goalZ = vec.z-0.001F;

				float dy = EndPointY;
				float dx = EndPointX;

				float theta1 = Mathf.Atan2(dy,dx);
				float dy2 = StartPointY;
				float dx2 = StartPointX;
				float theta2 = Mathf.Atan2(dy2,dx2);
				
				// Make sure the angle goes the short way.  This is the only diff on projectiles over nade.
				if ( theta1 > theta2+Mathf.PI )
						theta1 -= 2*Mathf.PI;
				// For example, theta2 = 3 and theta1 = -3 differ by more than pi, so theta1
				// becomes about 3.28 and the average is about 3.14 rather than 0.
				if ( theta1 < theta2-Mathf.PI )
						theta1 += 2*Mathf.PI;

				// The control point lies at distance topArc from the origin along the averaged
				// angle. For example, start angle 0 and end angle pi/2 give theta pi/4 and a
				// control point at (0.707*topArc, 0.707*topArc).
				float theta = (theta1+theta2)/2;	
				float distance = topArc;
				ControlPointX = Mathf.Cos(theta)*distance;
				ControlPointY = Mathf.Sin(theta)*distance;
		}
}
