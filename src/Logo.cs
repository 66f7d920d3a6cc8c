/*
 * Shows an animated logo with a background layer and a shadow, sliding it up from y 24 to y 25.25
 * after Start and, after logoDown, back down before destroying it. Start builds the
 * AnimControllers and the path; Update advances both animations, moves the logo by elapsed time
 * and keeps the shadow matched to the current frame.
 */
using UnityEngine;
using DG.Tweening;

public class Logo : MonoBehaviour {
    private AnimController anim;
    Vector3 startPos;
    Vector3 endPos;
	float journeyDist;
	float startTime;
    MeshFilter shadow;
    MeshFilter myMesh;
    bool remove=false;
    bool spinnerSpun=false;
    AnimController bgAnim;
    bool stoppingSpinner=false;
    bool raisedCurtain = false;



    float endY = 25.25f;
    float startY = 24f;


    float logoSpeed=1f;


    void Start () {
        myMesh = GetComponent<MeshFilter>();
        anim = new AnimController(AnimManager.instance.logo, myMesh,30);
        anim.setAnimation("still", "loop", 1);
        anim.animate(-1f);

        bgAnim = new AnimController(AnimManager.instance.logo, transform.Find("bg").GetComponent<MeshFilter>(), 30);
        bgAnim.setAnimation("bg", "loop", 1);


        startPos = new Vector3(transform.position.x, startY, 1.1f);
        endPos = new Vector3(transform.position.x, endY, 1.1f);
        journeyDist = Vector3.Distance(startPos, endPos);

        startTime = Time.time;

        shadow = transform.Find("shadow").GetComponent<MeshFilter>();
        transform.localPosition = startPos;
	}

    public void hide()
    {
        GetComponent<Renderer>().enabled = false;
        transform.Find("shadow").gameObject.GetComponent<Renderer>().enabled = false;
        transform.Find("bg").GetComponent<Renderer>().enabled = false;

    }


	void Update ()
    {
        anim.animate(-1f);
        bgAnim.animate(-1f);

        if (!spinnerSpun)
        {
            spinnerSpun = true;
        }

        // The shadow reuses the logo's current frame mesh; its y offset is -2 times the gap to
        // endY, so at y 24 it sits at -2.5 and reaches 0 at the top.
        shadow.sharedMesh = myMesh.sharedMesh;
        shadow.transform.localPosition = new Vector3(-0.5f, (endY - transform.position.y) * -2, 0.2f);

        float distCovered = (Time.time - startTime) * logoSpeed;
		float fracJourney = distCovered / journeyDist;
		// Position is time-based: journeyDist is 1.25 at logoSpeed 1, so after 0.625 s fracJourney
		// is 0.5 and y is 24.625; Lerp clamps fractions past 1.
		transform.localPosition = Vector3.Lerp (startPos, endPos, fracJourney);

        if(remove && fracJourney>=1)
        {
            Destroy(gameObject);
        }
	}

    public void stopSpinner()
    {
        if(!stoppingSpinner)
        {
            stoppingSpinner = true;
        }
    }

    public void logoDown()
    {
        remove = true;
        Vector3 holder = startPos;
        // Swapping endpoints and restarting the clock runs the same slide in reverse; remove lets
        // Update destroy the logo once it arrives.
        startPos = endPos;
        endPos = holder;
        startTime = Time.time;
    }

}
