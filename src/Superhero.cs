/*
 * Building with two bolt children that get their own controllers from the bolt set and start
 * hidden. Update advances both every frame before base Update advances the main animation.
 */
using UnityEngine;

public class Superhero : Building
{
    GameObject leftBolt;
    GameObject rightBolt;
    AnimController left;
    AnimController right;
    float coolDown = 5;
    public override void Awake()
    {
        size = 3;
        type = SUPERHERO;
        topPosition = 4;
        buildLayer = 1;
        base.Awake();
    }

    // Use this for initialization
    public override void Start()
    {
        filter = buildingBase.GetComponent<MeshFilter>();
        anim = new AnimController(AnimManager.instance.superHero, filter, 15);
        anim.setAnimation("still", "loop", 1);
        anim.animate();

        leftBolt = transform.Find("leftBolt").gameObject;
        rightBolt = transform.Find("rightBolt").gameObject;

        left = new AnimController(AnimManager.instance.bolt, leftBolt.GetComponent<MeshFilter>(), 15);
        right = new AnimController(AnimManager.instance.bolt, rightBolt.GetComponent<MeshFilter>(), 15);

        leftBolt.GetComponent<Renderer>().enabled = false;
        rightBolt.GetComponent<Renderer>().enabled = false;


        base.Start();
    }

    public override void Update()
    {
        left.animate();
        right.animate();
        base.Update();
    }


}
