/*
 * Flies an animated craft that either lands at a fixed studio spot or homes in on the player to
 * carry them off, then climbs away and destroys itself and its shadow. Start hides it, and
 * commenceLand or commencePickup sets showing to start the flight. FixedUpdate moves the private
 * xpos and ypos through a landing phase and then a takeOff phase, Update copies them into the
 * transform and advances the animation, and LateUpdate sizes the shadow. Animation triggers
 * registered in Start and onComplete callbacks set on landing drive the hand-offs between phases
 * and the player's hiding and showing.
 */
using UnityEngine;

public class Nurses : MonoBehaviour {

    AnimController anim;

    public bool showing;
    bool inStudio;
    bool landing;
    bool takeOff;

    float ypos;
    float xpos;
    float yAccel;

    player player;

    Library library;
    public GameObject shadow;
    float fakeZ;
    float shadowScale;
    /// <summary>
    /// Height the studio descent eases toward and snaps to when it ends.
    /// </summary>
    float studioLandYPos = 25.076f;
    /// <summary>
    /// Sets the shadow's first scale and scales the player's position when a pickup starts.
    /// </summary>
    float unitWidth = 1.2f;

    // Use this for initialization

    void Start() {
        if (!shadow)
        {
            shadow = GameObject.Instantiate(GameObject.Find("Library").GetComponent<Library>().shadow, transform.position, transform.rotation);
            shadow.transform.localScale = new Vector3(unitWidth, unitWidth / 4, 1);
        }


        library = GameObject.Find("Library").GetComponent<Library>();

        anim = new AnimController(AnimManager.instance.player, GetComponent<MeshFilter>(), 15);

        // Callbacks keyed at 100 to 156 hide the player, restart the engine, start takeOff, chime,
        // and show the player again; carryPlayer is what starts takeOff on the pickup path.
        anim.addTrigger(100, new AnimController.MyDelegate(hidePlayer));
        anim.addTrigger(108, new AnimController.MyDelegate(resumeEngineAudio));
        anim.addTrigger(111, new AnimController.MyDelegate(carryPlayer));
        anim.addTrigger(143, new AnimController.MyDelegate(tada));
        anim.addTrigger(156, new AnimController.MyDelegate(showPlayer));

        player = GameObject.Find("player").GetComponent<player>();

        // ypos is read before the move below, so a studio landing eases from the object's placed
        // height, not from 30.
        ypos = transform.position.y;

        inStudio = true;
        anim.setAnimation("nurse2", "loop");
        transform.position = new Vector3(-2.956f, 30, 4.98f);
        anim.setAnimation("nurse1", "loop");
        
        // Ship and shadow start hidden; commenceLand and commencePickup turn both renderers on.
        shadow.GetComponent<Renderer>().enabled = false;
        GetComponent<Renderer>().enabled = false;
        yAccel = 0;
    }


    void leaveStudio() {
        anim.setAnimation("leave", "loop");
        takeOff = true;
        // Clears the callback set when the landing ended, so leaving does not queue itself again.
        anim.onComplete = null;
    }


    void carryPlayer()
    {
        takeOff = true;
    }

    void keepFlying() {
        anim.setAnimation("fly", "loop");
        anim.onComplete = null;
    }

    public void commenceLand() {
        resumeEngineAudio();
        GetComponent<Renderer>().enabled = true;
        shadow.GetComponent<Renderer>().enabled = true;
        landing = true;
        showing = true;
        xpos = transform.position.x;
    }

    public void commencePickup() {

        resumeEngineAudio();
        GetComponent<Renderer>().enabled = true;
        shadow.GetComponent<Renderer>().enabled = true;
        showing = true;
        landing = true;
        inStudio = false;

        //at this point it sees where the character is, goes there, so it can pick them up

        transform.position = player.transform.position * unitWidth;
        // Takes z from the player so the 3D distance check in FixedUpdate can fall under 0.05.
        transform.position = new Vector3(transform.position.x, transform.position.y, GameObject.Find("player").transform.position.z);
        ypos = transform.position.y;
        xpos = transform.position.x;
        // Tilts the craft so its up axis points away from the origin: the position angle minus 90
        // degrees; a point straight above the origin, such as (0, 5), gives 90 - 90 = 0.
        transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(ypos, xpos) * 180 / Mathf.PI - 90);

        // Mirrors the craft to match the way the player faces.
        if (!player.facingRight) {
            transform.Rotate(new Vector3(0, 180, 0));
        }

        GetComponent<AudioSource>().PlayOneShot(library.SirenSFX);
    }

    void FixedUpdate() {
        if (showing) {

            if (inStudio) {
                if (landing) {

                    shadowScale = 26 - (studioLandYPos - ypos);
                    // Each step closes 1/30 of the remaining gap, so the descent slows near the
                    // end; from 30 the first step drops about 0.164 (4.924 / 30).
                    ypos += (studioLandYPos - ypos) / 30;
                    // The easing never reaches the target exactly, so it snaps once it is within
                    // 0.05 above it; this also holds at once if it starts below.
                    if (ypos < studioLandYPos + 0.05f) {
                        ypos = studioLandYPos;
                        landing = false;
                        anim.setAnimation("land", "loop");
                        // When the land animation completes, leaveStudio switches to leave and
                        // sets takeOff.
                        anim.onComplete = new AnimController.MyDelegate(leaveStudio);
                        stopEngineAudio();

                    }
                }
                if (takeOff) {
                    // The climb speeds up: the rise per step is 0.002, then 0.004, then 0.006, and
                    // so on.
                    yAccel += 0.002f;
                    ypos += yAccel;
                    if (ypos > 30) {
                        Destroy(shadow);
                        Destroy(gameObject);
                    }
                }


            }
            else {
                if (landing) {
                    // The chase eases x and y by 1/30 of the gap to the player's current position
                    // each step, so it follows a moving player.
                    ypos += (player.transform.position.y - ypos) / 30;
                    xpos += (player.transform.position.x - xpos) / 30;

                    if (Vector3.Distance(player.transform.position, transform.position) < 0.05f) {
                        ypos = player.transform.position.y;
                        xpos = player.transform.position.x;
                        landing = false;
                        anim.setAnimation("collect", "loop");
                        anim.onComplete = new AnimController.MyDelegate(keepFlying);
                        stopEngineAudio();
                    }
                }
                if (takeOff) {
                    // Scaling both coordinates by 1.002 pushes the craft straight out from the
                    // origin, raising its distance by 0.2% each step until it passes 30.
                    xpos *= 1.002f;
                    ypos *= 1.002f;
                    if (Mathf.Sqrt(Mathf.Pow(xpos, 2) + Mathf.Pow(ypos, 2)) > 30) {
                        Destroy(shadow);
                        Destroy(gameObject);
                    }
                }


            }
        }
           
    }

    void resumeEngineAudio()
    {
        GetComponent<AudioSource>().Play();
    }

    void stopEngineAudio()
    {
        GetComponent<AudioSource>().Stop();
    }
    void tada()
    {
        GetComponent<AudioSource>().PlayOneShot(library.UI_Energy_Full_01SFX);
    }
    void showPlayer()
    {
        player.showPlayer();
        resumeEngineAudio();
        // With int arguments the upper bound is exclusive, so any footstep index can be picked.
        GetComponent<AudioSource>().PlayOneShot(player.footSteps[Random.Range(0, player.footSteps.Length)]);
    }
    void hidePlayer()
    {
        GetComponent<AudioSource>().PlayOneShot(library.UI_Energy_Empty_01SFX);
        player.hidePlayer();
    }
    void Update()
    {
        if (showing)
        {
            // Keeps z from the transform, which commencePickup set to the player's z.
            transform.position = new Vector3(xpos, ypos, transform.position.z);

            anim.animate();
        }
    }

    public void LateUpdate() {
        if (shadow != null) {
            fakeZ = transform.position.z - 5;

            float imaginaryAngle = Mathf.Atan2(transform.position.y, transform.position.x);

            shadow.transform.rotation = Quaternion.Euler(0, 0, imaginaryAngle * 180 / Mathf.PI - 90);

            float tempUnitWidth = unitWidth;

            // The shadow narrows as the craft's distance from the origin nears 30; for example,
            // distance 25 gives (30 - 25) / 5 = 1, for a scale of 2 by 0.25.
            tempUnitWidth = (30 - Mathf.Sqrt(Mathf.Pow(xpos, 2) + Mathf.Pow(ypos, 2))) / 5;

            // The clamp keeps the scale positive once the distance reaches or passes 30.
            if (tempUnitWidth < 1E-05f) {
                tempUnitWidth = 1E-05f;
            }

            shadow.transform.localScale = new Vector3(tempUnitWidth * 2, tempUnitWidth / 4, 1);

            // The shadow is placed at a fixed point with no rotation, so only its scale follows
            // the craft.
            shadow.transform.position = new Vector3(-2.66f, 24.7f, 5);
            shadow.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

    float convertZ(float pos) {
        return pos * 0.3409091f;
    }
}
