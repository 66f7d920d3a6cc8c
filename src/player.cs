/*
 * Controls the player unit. Awake makes sure an input-manager object exists, and Start wires the
 * audio channels, the body, arm and hook child objects, an animation controller with footstep
 * frame triggers, and footstep clips chosen by the ground terrain. showPlayer and hidePlayer
 * toggle the body, arm, hook and shadow renderers together; the loading-panel event hides the
 * player. Update only advances the animation, while FixedUpdate reapplies the stored angular
 * velocity, tracks the locker and keeps the locker link on the player. The launch-pad, rocket and
 * click-circle methods set up their objects and timers but hold no per-frame logic of their own.
 */
using UnityEngine;
using Rewired;

public class player : Unit
{
	private bool alwaysRocket;
	
	private float stickAng;
	private float mouseAng;
	private float armAngDeg;
	
	private Transform myTransform; 
	private float speed;

	private Rewired.Player controllerPlayer = null;
	private Vector2 rightStick;
	
	private Vector2 stickDirection;
	private bool hookReady;

	public AudioClip[] footSteps;
	public AudioClip[] hurtSFX;
	public AudioClip dohSFX;
	public AudioClip slowSFX;
	public AudioClip fireHookSFX;
	public AudioClip retractHookSFX;
	public AudioClip hookThruAirSFX;
	public AudioClip hookThruDirtSFX;
	public AudioClip hookGrabSFX;
	public AudioClip hookImpactSFX;
	public AudioClip collectedSFX;
	
	private Building	myLaunchPad; 
	public bool			movingToLaunchPad;
	private bool		lockerPowered = true;
	
	private float		lockerCrashedAngle;
	
	private Vector3		stepsToLaunchPad; 
	private Vector3		preLaunchPadPosition; 
	private float		stepCount = 80F;
	
	private GameObject 	visibleGuide;
	
	public GameObject rocket;
	private bool		rocketMode;
	
	private int			rocketType = 4;
	
	private GameObject 	firingRocket;
	private float 		rocketDownAt;
	private float 		detonateDown;
	
	private float 		myAngularVelocity;
	
	public 	bool 		allowFire = true;
	private float 		rocketTime = -10F;
	private float 		sprintTime = -10F;
	
	private bool		throwable = true;
	
	private float		firedAt = -100F;
	private float 		poisonedAt = -8f;
	
	private float 		rightMouseDownAt = -100F;
	
	private float 		timeSinceLockerFallen = 1F;
	
	private float 		goalt;
	private float 		rotT;
	
	private float 		firedAngle;
	
	public GameObject 	hookLine;
	public GameObject 	hookRope;
	public bool		 	takingOff;
	
	[HideInInspector] 
	public bool 		facingRight;

	public hookCheck 	hook;
		
	public float		rotty;
	
	private float		hookDistance;
	
	public GameObject 	myLocker;
	private Vector3 	lockerOffset;
	private float 		lockerPos;

	private float 		realLockerAngle;
	
	public GameObject 	body;
	public GameObject 	realBody;
	public GameObject   cylinder;

	private float 		sparkTime;
	
	// sprinting
	public bool 		sprinting;
	public AudioSource 	sprintAudio;
	
	private PolygonCollider2D 	pC;
	
	public DistanceJoint2D joint;

	public bool 				lockedToLocker;
	
	public GameObject 			lockerLink;
	
	public hook 				hookPhysics;
	
	public GameObject 			hookPoint;

		private float pompTimer;
		public bool moved;

		private bool reachedMaxDist;

		private bool poisoned;
		
		public bool hasMoved; 
		public bool hasFired; 
		
    private Vector3 realLockerPosition;
		
		private GameObject animatedHook;

    private float lastRightClickTime;
	
	private bool rightMouseUp;
	private bool rightMouseDown;
	
	private AudioSource footStepAudio;
	public AudioSource hurtAudio;
	private AudioSource hookAudio;
	private AudioSource boostAudio;
	public AudioSource collectedAudio;
	
	private SaveLoad saveLoad;
	
	private Transform arm;
	private GameObject armImage;
	
	private string[] footStepSFX;
	
	/// <summary>
	/// visible is cleared before the base Awake runs. The Rewired input manager is instantiated
	/// from Resources only when neither a scene instance nor an earlier clone is found, so a reload
	/// does not create a duplicate.
	/// </summary>
	public override void Awake()
	{
			visible = false;
			if ( GameObject.Find("Rewired Input Manager") == null 
				&& GameObject.Find("Rewired Input Manager(Clone)") == null)
				Instantiate(Resources.Load("Rewired Input Manager") as GameObject);
			
			base.Awake();
	}

	public override void Start()
	{
		// Controller input is read through player slot 0 of the input system.
		controllerPlayer = ReInput.players.GetPlayer(0);
		
		hookReady = false;
		stickDirection = Vector2.zero;
		
		// manager is looked up by the GameManager object name only when it is not already
		// assigned. It can stay null, in which case the SaveLoad lookup and the terrain footstep
		// setup below are skipped.
		if ( !manager )
		{
			GameObject go = GameObject.Find ("GameManager");
			if ( go )
				manager = go.GetComponent<GameManager>();
		}
		
		
		if ( manager )
			saveLoad = manager.GetComponent<SaveLoad>();
		
		cylinder = GameObject.Find ("Cylinder");
		
		// The order of AudioSources on the object matters: index 0 is footsteps, 1 hurt, 2 hook, 3
		// boost and 4 collected, so at least five are required.
		AudioSource[] as2 = GetComponents<AudioSource>();
		footStepAudio = as2[0];
		footStepAudio.volume = 0.5F;
		hurtAudio = as2[1];
		hookAudio = as2[2];
		boostAudio = as2[3];
		collectedAudio = as2[4];
		
		
		rotT = 1f;

		animatedHook = transform.Find("dumbot4/hook").gameObject;
		realBody = transform.Find("dumbot4/body").gameObject;
		
		anim = new AnimController(AnimManager.instance.player, realBody.GetComponent<MeshFilter>(), 15);
		anim.setAnimation("still","loop");

        arm = transform.Find("dumbot4/arm");
        armImage = arm.Find("image").gameObject;
		
		// Reading MeshFilter.mesh gives the arm its own mesh instance, so the UV and vertex writes
		// below change only this arm and not other users of the asset.
		Mesh m = armImage.GetComponent<MeshFilter>().mesh;
		Vector2[] uv = m.uv;
		
		uv[0] = new Vector2(0.43066F,0.54102004F);
		uv[1] = new Vector2(0.54296F,0.47266F);
		uv[2] = new Vector2(0.54296F,0.54102004F);
		uv[3] = new Vector2(0.43066F,0.47266F);
		
		m.uv = uv;
		
		Vector3[] v = m.vertices;
	
		// version 1.4.0
		v[0] = new Vector3( 0.206325F, 0.118650F, 0.000F);
        v[1] = new Vector3(-0.206850F,-0.119175F, 0.000F);
        v[2] = new Vector3(-0.199500F, 0.130725F, 0.000F);
        v[3] = new Vector3( 0.198975F,-0.131250F, 0.000F);
		
		// version 1.5.0
		v[0] = new Vector3(-0.3281250F,-0.1097250F, 0.000F);
        v[1] = new Vector3( 0.076650F, 0.1370250F, 0.000F);
        v[2] = new Vector3( 0.076650F,-0.1097250F, 0.000F);
        v[3] = new Vector3(-0.328125F, 0.1370250F, 0.000F);
		
		m.vertices = v;

		// Footstep events.
		anim.addTrigger(27,new AnimController.MyDelegate(this.playFootStep));
		// Frames 27, 32, 49 and 54 of the animation each call playFootStep.
		anim.addTrigger(32,new AnimController.MyDelegate(this.playFootStep));
		anim.addTrigger(49,new AnimController.MyDelegate(this.playFootStep));
		anim.addTrigger(54,new AnimController.MyDelegate(this.playFootStep));
		
		lockerPos = 0.8F;
		
		realLockerAngle = 0F;
		
		myLocker = GameObject.Find("locker");
		
		if ( myLocker )
				realLockerPosition = myLocker.transform.position;
		
		lockerOffset = new Vector3(0,0,0);
		
		lastRightClickTime = 0F;
		
		realBody.GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue.player;
		animatedHook.GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue.player;
		
		isPlayer = true;
		
		GetComponent<Rigidbody2D>().gravityScale = 0.0f;
		
		myTransform = transform;
		
		speed = 50f;
		
		rotty = 10;
		
		joint = (DistanceJoint2D)hook.GetComponent("DistanceJoint2D");
		
		if ( hook )
			{
					hook.GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue.player;
					if ( cylinder )
							hook.transform.parent = cylinder.transform;
					hook.GetComponent<Renderer>().enabled = false;
					
					hookLine = transform.Find("dumbot4/line2").gameObject;
					hookRope = hookLine.transform.Find("line").gameObject;
					hookRope.GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue.player;
			}

		armImage.GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue.player;
		
        // The arm is placed from the first entry of the player arm coordinates, scaled by 0.00525
        // and shifted by the animation offsets, at z 5; when facing left the x value is mirrored.
        arm.localPosition = new Vector3(AnimManager.instance.player.armCoords[0][0]*.00525F+AnimManager.instance.player.offsetX,AnimManager.instance.player.armCoords[0][1]*.00525F+AnimManager.instance.player.offsetY,5f);
		
		if ( !facingRight )
			arm.localPosition = new Vector3(-AnimManager.instance.player.armCoords[0][0]*.00525F-AnimManager.instance.player.offsetX,AnimManager.instance.player.armCoords[0][1]*.00525F+AnimManager.instance.player.offsetY,5f);
        
		// The stored angle is negated, and mirrored to 180 minus that when facing left; for
		// example, 30 becomes -30 facing right and 210 facing left.
		float angle = -AnimManager.instance.player.armCoords[0][2];
		
		if ( !facingRight )
			angle = 180F-angle;
		
		arm.localRotation = Quaternion.Euler(0F, 0F, angle);
		
		// The hook sits 0.4 units from the arm in the direction opposite to the arm's angle, since
		// pi is added to it.
		float rads = angle * Mathf.PI/180F + Mathf.PI;
		
		animatedHook.transform.localPosition = arm.localPosition + new Vector3(Mathf.Cos(rads) * 0.4F, Mathf.Sin(rads) * 0.4F,0F);
		
		animatedHook.transform.localRotation = arm.localRotation;
		
		firedAngle = angle;
		
		// The base Start runs after all the setup above.
		base.Start();
		
		footStepSFX = new string[ 11 ];
		footStepSFX[0] = "Footstep_Dirt_0";    // TERRAIN_TYPE_WATERMELON
		footStepSFX[1] = "Footstep_Sand_0";    // TERRAIN_TYPE_CANTALOUPE
		footStepSFX[2] = "Footstep_Fauna_0";   // TERRAIN_TYPE_BASIL
		footStepSFX[3] = "Footstep_Sand_0";    // TERRAIN_TYPE_CILANTRO
		footStepSFX[4] = "Footstep_Fauna_0";   // TERRAIN_TYPE_PARSLEY
		footStepSFX[5] = "Footstep_Dirt_0";    // TERRAIN_TYPE_ARBOR
		footStepSFX[6] = "Footstep_Sand_0";    // TERRAIN_TYPE_LONGBOW
		footStepSFX[7] = "Footstep_Ice_0";     // TERRAIN_TYPE_COCONUT
		footStepSFX[8] = "Footstep_Dirt_0";    // TERRAIN_TYPE_MUSHROOM
		footStepSFX[9] = "Footstep_Fauna_0";    // TERRAIN_TYPE_SUPERSPUD
		footStepSFX[10] = "Footstep_Dirt_0";    // TERRAIN_TYPE_POINT_PLEASANT

		// groundTexture selects the terrain clip family and falls back to 0 when it is out of
		// range. Four clips are loaded with suffixes 1 to 4, so index 7 loads Footstep_Ice_01
		// through Footstep_Ice_04. Without a manager, footSteps keeps its inspector value.
		if ( manager )
		{
			int index = manager.groundTexture;
			if ( index >= footStepSFX.Length )
				index = 0;
				footSteps = new AudioClip[4];
				footSteps[0] = Resources.Load( "Audio/"+footStepSFX[index]+"1" ) as AudioClip;
				footSteps[1] = Resources.Load( "Audio/"+footStepSFX[index]+"2" ) as AudioClip;
				footSteps[2] = Resources.Load( "Audio/"+footStepSFX[index]+"3" ) as AudioClip;
				footSteps[3] = Resources.Load( "Audio/"+footStepSFX[index]+"4" ) as AudioClip;			
		}
		
		animatedHook.GetComponent<Renderer>().enabled = false;
  }


	private void OnMouseDown()
	{
			// Clicking the player plays the stun animation and the doh sound only while it is
			// shown.
			if ( visible )
			{
					anim.setAnimation("stun","still");			
					hurtAudio.PlayOneShot(dohSFX);
			}
	}

    /// <summary>
    /// Besides enabling every renderer, this makes the rigidbody dynamic again; shadow must be set,
    /// because this method and hidePlayer both touch its renderer.
    /// </summary>
    public void showPlayer()
    {
        anim.play();
        GetComponent<Rigidbody2D>().isKinematic = false;
        visible = true;
        shadow.GetComponent<Renderer>().enabled = true;
        realBody.GetComponent<Renderer>().enabled = true;
        armImage.GetComponent<Renderer>().enabled = true;
        animatedHook.GetComponent<Renderer>().enabled = true;
    }

    /// <summary>
    /// Stops the animation and disables the same renderers that showPlayer enables, but leaves the
    /// rigidbody's kinematic state as it was.
    /// </summary>
    public void hidePlayer()
    {
        visible = false;
        shadow.GetComponent<Renderer>().enabled = false;
        realBody.GetComponent<Renderer>().enabled = false;
        animatedHook.GetComponent<Renderer>().enabled = false;
        armImage.GetComponent<Renderer>().enabled = false;
		anim.stop();
    }
	
	public void hookGrab()
	{
			hookAudio.PlayOneShot(hookGrabSFX);
			
	}

	public void hookImpact()
	{
			hookAudio.PlayOneShot(hookImpactSFX);
	}
	

	private void Flip()
	{
			// Switch the way the player is labelled as facing.
			facingRight = !facingRight;
			
			// Multiply the player's x local scale by -1.
			Vector3 theScale = realBody.transform.localScale;
			theScale.x *= -1;
			realBody.transform.localScale = theScale;
			
			if ( facingRight )
					armImage.transform.localRotation = Quaternion.Euler(0,0,0); // turns it from being 'upside down', when the cactus it flipped
			else
					armImage.transform.localRotation = Quaternion.Euler(0,180,180);
	}
	
	 public void triggerCircle(bool mouseClick = true)
	 {
		 GameObject clickCircle = library.clickCircle;
		 Quaternion rot = transform.rotation;
		 rot.eulerAngles = new Vector3(-90,0,0);

		 
		 // The mouse is converted to world space at the player's depth; when mouseClick is false
		 // the player's own position is used instead.
		 Vector3 mousePoint = Input.mousePosition;
		 mousePoint.z = transform.position.z - Camera.main.transform.position.z;
		 mousePoint = Camera.main.ScreenToWorldPoint(mousePoint);
		 
		 if ( ! mouseClick )
		 	{
				 mousePoint = transform.position;
		 	}
		 
		 // The circle is placed 24 units from the world origin toward that point at z 5. For
		 // example, a point at (3,4) gives (14.4,19.2,5), and a point at the origin stays at the
		 // origin because the zero vector stays zero when normalized.
		 Vector3 vec = mousePoint - Vector3.zero;
		 vec.Normalize();
		 vec *= 24;
		 
		 vec.z = 5;
		 
		 GameObject go = Instantiate ( clickCircle, vec , rot);
		 
		 float ang = 0;
		 if ( mouseClick )
		 {
			 // The arm angle in degrees is shifted by a further 90.5 and wrapped into [0,360); for
			 // example, myRadians 0 gives 90, then 180.5.
			 float armAngDeg = (myRadians/Mathf.PI)*180+90;

			 ang = armAngDeg+90+.5F;

			 	// Conform to range.
			 while ( ang >= 360 )
					ang -= 360;
					
			 while ( ang < 0 )
					ang += 360;
		 }
}

	
	/// <summary>
	/// Puts the player into its launch-pad move. It switches to layer 0, records the current
	/// position, targets a point 0.4 units from the building on the side at buildingAngle plus pi,
	/// drops the hook's item and puts the rigidbody to sleep. It also sets rocketTime 20 seconds in
	/// the past and hides and disables the hook.
	/// </summary>
	private void gotoLaunchPad( Building building )
	{
			movingToLaunchPad = true;
			gameObject.layer = 0;
			
			preLaunchPadPosition = myTransform.position;
			
			stepsToLaunchPad = building.transform.position + new Vector3(Mathf.Cos(Mathf.PI+building.buildingAngle) * 0.4F, Mathf.Sin(Mathf.PI+building.buildingAngle) * 0.4F,0F);
			hook.dropItem();
			
			GetComponent<Rigidbody2D>().Sleep();
			
			anim.setAnimation("up","loop");
			
			myLaunchPad = building;
			
			rocketTime =  Time.time - 20;
			
			manager.clearAnnouncements();

		  hook.GetComponent<Renderer>().enabled = false;
			hook.GetComponent<Collider2D>().enabled = false;
	}
	
	/// <summary>
	/// Random.Range with ints excludes its upper bound, so every index of footSteps can be chosen;
	/// an empty array throws.
	/// </summary>
	public void playFootStep()
	{
			footStepAudio.clip = footSteps[Random.Range(0, footSteps.Length)];
			footStepAudio.Play();
	}
	
	
	/// <summary>
	/// One firing rocket is reused while it exists and is created only when missing. It is aligned
	/// to the hook's rotation and then turned 90 degrees, and rocketTime records the entry time.
	/// </summary>
	public void enterRocketMode()
	{
		// Create firing rocket.
		if ( firingRocket == null )
		{
			firingRocket = Instantiate(rocket);
			
			rocketDownAt = 0;
		}
		
		firingRocket.transform.rotation = animatedHook.transform.rotation;
		
		// Correct rotation by 90 since rocket 'forward' isn't up
		firingRocket.transform.Rotate ( new Vector3(0,0,90) );

			rocketTime = Time.time;
	}

	/// <summary>
	/// Switches to the happy pose only from still, so other animations are not interrupted;
	/// pompTimer is stamped either way.
	/// </summary>
	public void pose()
	{
			if ( anim.currentAnim == "still" )
					anim.setAnimation("happy","lastFrame",1);
			pompTimer = Time.time;
	}

	
	private void FixedUpdate()
	{
			// Angular velocity is overwritten every physics step from myAngularVelocity, so any
			// spin from collisions does not persist.
			GetComponent<Rigidbody2D>().angularVelocity = myAngularVelocity;
			
			// While a locker exists and the player is shown, timeSinceLockerFallen is reset to 0
			// and the locker's angle is copied each step.
			if ( myLocker && visible && myLocker != null )
			{
					timeSinceLockerFallen = 0F;
		
					// grab important vars from the locker
					realLockerAngle = myLocker.transform.eulerAngles.z;
					lockerCrashedAngle = myLocker.transform.eulerAngles.z;
			}
			
			if ( lockedToLocker )
			{
					// The link follows the player, offset 0.1 along z.
					lockerLink.transform.position = new Vector3(myTransform.position.x,myTransform.position.y,myTransform.position.z+0.1F);
			}
	}
	
	  private  void Update() 
	{
		anim.animate();
	}
	
	     void LoadingPanelEventListener()
     {
				hidePlayer();
     }

     void OnEnable()
     {
             GameController.ShowLoadingPanelEvent += LoadingPanelEventListener;
     }

     /// <summary>
     /// Unsubscribing on disable stops the static event from calling hidePlayer on a disabled or
     /// destroyed player.
     /// </summary>
     void OnDisable()
     {
             GameController.ShowLoadingPanelEvent -= LoadingPanelEventListener;
     }
}
