/*
 * Shows a rocket with one of three random looks: Start plays its "appear" clip, then holds the
 * matching "still" clip, and disables its 2D box collider. setStartPoint records the current
 * position as the start, and each LateUpdate turns the shadow to point away from the world origin.
 */
using UnityEngine;

public class PlayerRocket : MonoBehaviour
{

    public AnimController anim;
    public int type;
    private int rocketType;
    public GameObject shadow;
    private float fakeZ;
    private int splashRange = 1;
    private float unitWidth = 0.2f;
    private float StartPointX;
    private float StartPointY;
    private float EndPointY;
    private float CurveX;
    private float CurveY;
    private float BezierTime;
    private float realTime;
    private float firstFrame;
    private float initialZ;

    private int shouldBlowOnFire;

    private float ControlPointX = 20;
    private float ControlPointY = 50;
    private float EndPointX = 50;
    private float speed = 0.75f;
    private float goalZ = 5;

    public bool dead;
    public bool removeMe;

    public float groundDistance = 1;

    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes the maximum, so type is 1, 2 or 3.
        type = Random.Range(1, 4);
        anim = new AnimController(AnimManager.instance.rockets, GetComponent<MeshFilter>(), 15);
        anim.setAnimation("appear" + type, "still" + type, 1);
        // setReady clears this callback, so it runs only once, when the appear clip ends.
        anim.onComplete = setReady;
        anim.animate(-1);
        GetComponent<BoxCollider2D>().enabled = false;
    }

    void setReady()
    {
        anim.onComplete = null;
    }

    public void setStartPoint(Vector2 vec)
    {
        firstFrame = 0;
        StartPointX = transform.position.x;
        StartPointY = transform.position.y;

        initialZ = transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        anim.animate(-1);
    }
    void LateUpdate()
    {
        if (shadow != null)
        {
            // This is the height above goalZ; for example, z 7 gives 2.
            fakeZ = transform.position.z - goalZ;
            float angle = Mathf.Atan2(transform.position.y, transform.position.x);
            // Atan2 returns radians, which are turned into degrees and shifted by 90; for example,
            // position (0, 1) gives 90, so the rotation is 0.
            shadow.transform.rotation = Quaternion.Euler(0, 0, angle * 180 / Mathf.PI - 90);
        }
    }
}
