/*
 * Runs a landing pod. The character is kept inactive while the pod flies, then a land animation
 * plays; one of its frames activates the character and schedules a tutorial check, and completion
 * destroys the pod and its shadow. Start creates the shadow and the animation controller, which
 * Update and LateUpdate then rely on each frame. commenceLand acts at most once per pod, guarded
 * by landing and isDisabled, and LateUpdate sizes the shadow from the current animation frame. The
 * loading-panel event ends the pod early through the same destroy path.
 */
using System;
using System.Collections;
using UnityEngine;

public class Pod : MonoBehaviour
{
		// DEBUG
		public bool skip;
		
		bool landing;
		private AudioSource audioChannel1;
		private AudioSource audioChannel2;
		public GameObject shadow;
		private float fakeZ;
		public AnimController anim;
		private float unitWidth = 1.2f;

		private CharParentController _charParentController;
		private bool isDisabled = false;
		
		/// <summary>
		/// Each call builds a new controller, so calling it again (as StartFly does) discards the
		/// animation, triggers and onComplete set on the previous one. The two channels are
		/// assigned only when at least two AudioSources exist.
		/// </summary>
		private void Initialize ()
		{
				anim = new AnimController(AnimManager.instance.pod ,GetComponent<MeshFilter>(),30);
				
				AudioSource[] audioSources = GetComponents<AudioSource>();
				if(audioSources.Length >= 2)
				{
						audioChannel1 = audioSources[0];
						audioChannel2 = audioSources[1];
				}

		}

		void Start ()
		{
			isDisabled = false;
			_charParentController = FindObjectOfType<CharParentController>();
			
			// A shadow assigned in the inspector is kept; otherwise one is cloned from the Library
			// object's prefab, parented under Ground and scaled to unitWidth by a quarter of it.
			if (! shadow)
			{
				GameObject libraryObject = GameObject.Find("Library");
				shadow = Instantiate(libraryObject.GetComponent<Library>().shadow, this.transform.position, this.transform.rotation) as GameObject;	
				shadow.transform.parent = GameObject.Find("Ground").transform;
                shadow.transform.localScale = new Vector3(unitWidth, unitWidth/4, 1F);
			}
		    Initialize();

            anim.setAnimation("fly","loop");
            anim.animate();

		    skip = false;
			
			if ( Application.isEditor )
					skip = false;
					
			// When skipping, the character appears and the pod is destroyed at once; otherwise the
			// character stays inactive until frame 116 of the land animation.
			if ( skip ) 
				{
						showPlayer();
						FinishAnimation();
				}
				else
				{
					// deactivate character until pod ready to land
					_charParentController.SetCharacterActive(false);
				}
		}

		/// <summary>
		/// Waits 1.5 seconds of scaled time before landing; StopAllCoroutines in KillCoroutines or
		/// OnDestroy cancels a pending landing.
		/// </summary>
		public IEnumerator StartFly()
		{
			Initialize();
			yield return new WaitForSeconds(1.5f);
			commenceLand();
		}

		public void KillCoroutines()
		{
			StopAllCoroutines();
		}

		public void commenceLand()
		{
			// The landing flag turns repeat calls into no-ops, and isDisabled stops a late call
			// from landing a pod that was already disabled or destroyed.
			if (!landing)
			{
				if (isDisabled)
				{
					return;
				}
				
				transform.localPosition = new Vector3(4.1f, 0.97f, -22.0f); // position 
				gameObject.GetComponent<Renderer>().enabled = true;
				anim.setAnimation("land","loop");			
				audioChannel1.Play();
				
				// Frame 116 reveals the character before the land animation ends; onComplete then
				// destroys the pod and its shadow.
				anim.addTrigger(116,new AnimController.MyDelegate(this.showPlayer));
				anim.onComplete = new AnimController.MyDelegate(this.FinishAnimation);
				anim.play();
				anim.animate();
				
			  transform.rotation = Quaternion.Euler(0,0,0);
				
				landing = true;
			}
		}
		
		void showPlayer()
		{
            _charParentController.SetCharacterActive(true);
		    StartCoroutine(ShowTutorial());
		}

		/// <summary>
		/// Two seconds after the character appears, advances the tutorial only if it is still at
		/// its start-game step.
		/// </summary>
		public IEnumerator ShowTutorial()
		{
			yield return new WaitForSeconds(2.0f);
            GameController gameController = Singleton<GameController>.Instance;
            int tutorialStep = (int)gameController.gameState.tutorialStep;
            if(tutorialStep == (int)GameState.TUTORIAL_START_GAME) 
            {
                Debug.Log("DRAW >>>>>>>>>> " + gameController.Businesses.Count);
                gameController.NextTutorial(false);
            }
		}



        public void playEngine()
		{
			if ( ! audioChannel2.isPlaying ) 
				audioChannel2.Play();
		}
		
		/// <summary>
		/// Both channels are muted while timeScale is zero and unmuted when time resumes.
		/// </summary>
		private  void Update () 
		{
				anim.animate();
				audioChannel1.mute = (Time.timeScale == 0F);
				audioChannel2.mute = (Time.timeScale == 0F);
		}
		
		void FinishAnimation()
		{
			 	Destroy(shadow);
		    Destroy(gameObject);
		}
		
		public void LateUpdate()
		{
        if (shadow != null)
        {
            fakeZ = transform.position.z - 5;
            float shadowAngle = Mathf.Atan2(transform.position.y, transform.position.x);
            shadow.transform.rotation = Quaternion.Euler(0, 0, shadowAngle * 180 / Mathf.PI - 90);
            // The shadow points along the direction from the world origin, and its size follows
            // the land animation: it grows over frames 0 to 33 and shrinks over 30 frames after
            // 146. For example, frame 17 gives 1.2/34*17 = 0.6 and frame 161 gives 1.2/30*15 =
            // 0.6; from frame 176 onward the size is clamped to a tiny positive value.
            float shadowSize = unitWidth;
            if (anim.currentFrame < 34)
            {
                shadowSize = (unitWidth / 34) * anim.currentFrame;
            }
            if (anim.currentFrame > 146)
            {
                shadowSize = (unitWidth / 30) * (30 - (anim.currentFrame - 146));
            }
            if (shadowSize < .00001f)
            {
                shadowSize = .00001f;
            }
            shadow.transform.localScale = new Vector3(shadowSize, shadowSize / 4, 1);
        }
		}
		private float convertZ( float pos )
		{
			return (pos * (150/440F));
		}
	
     void LoadingPanelEventListener()
     {
				FinishAnimation();
     }

     void OnEnable()
     {
             GameController.ShowLoadingPanelEvent += LoadingPanelEventListener;
     }

     void OnDisable()
     {
             GameController.ShowLoadingPanelEvent -= LoadingPanelEventListener;
			 // Marks the pod so that any later commenceLand call returns without landing.
			 isDisabled = true;
	 }
	 
	 void OnDestroy()
	 {
		 isDisabled = true;
		 StopAllCoroutines();
	 }
}
