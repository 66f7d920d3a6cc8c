/*
 * Studio building that opens with an animation and plays an enter animation that loads the
 * tvStudio scene on completion. It also builds a curved side mesh around the origin. Its Start and
 * Update replace the base versions without calling them, so the base fall, audio and collider
 * handling do not run here.
 */
using UnityEngine;

public class Studio : Building
{
    GameObject side;
    public override void Start()
    {
        filter = buildingBase.GetComponent<MeshFilter>();
        anim = new AnimController(AnimManager.instance.studio, filter, 15);
        anim.setAnimation("open", "lastFrame", 1);
        anim.animate();

        // Frames 12, 18, 24, 29 and 34 call footStep, whose body is empty.
        anim.addTrigger(12, footStep);
        anim.addTrigger(18, footStep);
        anim.addTrigger(24, footStep);
        anim.addTrigger(29, footStep);
        anim.addTrigger(34, footStep);

        // Changing sharedMaterial changes the render queue for every renderer that shares that
        // material.
        buildingBase.GetComponent<Renderer>().sharedMaterial.renderQueue = RenderQueue.frontRow;

        side = transform.Find("curvedSide").gameObject;
        side.GetComponent<MeshFilter>().mesh = new Mesh();
        side.transform.position = new Vector3(0, 0, 5);
        buildSide();
    }

    void footStep()
    {
    }

    public void open()
    {
        anim.setAnimation("open", "lastFrame", 1);
    }
    public void enter()
    {
        anim.setAnimation("enter", "loop", 1);
        anim.onComplete = loadStudio;
        anim.animate();
    }

    void loadStudio()
    {
        Application.LoadLevel("tvStudio");
    }

    public override void Update()
    {
        anim.animate();
    }

    void buildSide()
    {
        MeshBuilder mb = new MeshBuilder();
        int divisions = 32;
        float width = -747;
        float topWidth = 59.4f;
        float heightStart = 0;
        float heightEnd = 0f;
        float vStart = 0.6889f;
        float vEnd = 0.3935f;
        // step spreads u from 0 to vStart over 32 slices, about 0.0215 each.
        float step = (vStart - heightStart) / divisions;

        float[] vertices = new float[divisions * 8];
        float[] uv = new float[divisions * 8];

        // Radii are worked in units of 0.00525 and scaled back when vertices are added. The inner
        // edge therefore sits at the studio's distance from the origin, and the outer edge sits
        // 806.4 × 0.00525 ≈ 4.23 units further out.
        float len = Mathf.Sqrt(transform.position.x * transform.position.x + transform.position.y * transform.position.y);
        float innerRing = len / 0.00525f;
        float fulRing = len / 0.00525f + topWidth - width;

        // Each slice spans 1/96 radian, so 32 slices cover 1/3 radian; sine feeds x and cosine
        // feeds y, so angles run from the +y axis toward +x.
        float per = 3 * divisions;
        for (int i = 0; i < divisions; i++)
        {
            vertices[i * 8] = (Mathf.Sin((i + 0) / per)) * innerRing;
            vertices[1 + i * 8] = (Mathf.Cos((i + 0) / per)) * innerRing;
            vertices[2 + i * 8] = (Mathf.Sin((i + 1) / per)) * innerRing;
            vertices[3 + i * 8] = (Mathf.Cos((i + 1) / per)) * innerRing;

            vertices[4 + i * 8] = (Mathf.Sin((i + 1) / per)) * fulRing;
            vertices[5 + i * 8] = (Mathf.Cos((1 + i) / per)) * fulRing;
            vertices[6 + i * 8] = (Mathf.Sin((i + 0) / per)) * fulRing;
            vertices[7 + i * 8] = (Mathf.Cos((i + 0) / per)) * fulRing;

            uv[i * 8] = heightStart + i * step;
            uv[1 + i * 8] = vEnd;
            uv[2 + i * 8] = heightStart + ((i + 1) * step);
            uv[3 + i * 8] = vEnd;

            uv[4 + i * 8] = heightStart + ((i + 1) * step);
            uv[5 + i * 8] = heightEnd;
            uv[6 + i * 8] = heightStart + i * step;
            uv[7 + i * 8] = heightEnd;
        }

        for (int i = 0; i < vertices.Length; i += 8)
        {
            for (int j = i; j < i + 8; j += 2)
            {
                Vector3 pos = Vector3.zero;
                pos.x = vertices[j] * 0.00525f;
                pos.y = vertices[j + 1] * 0.00525f;
                mb.Vertices.Add(pos);
                mb.Normals.Add(Vector3.up);
                Vector2 uvPoint = new Vector2(uv[j], 1 - uv[j + 1]);
                mb.UVs.Add(uvPoint);
            }
            // Each quad adds four vertices in the order inner i, inner i+1, outer i+1, outer i,
            // split into two triangles that share c and c + 2.
            int c = mb.Vertices.Count - 4;
            mb.AddTriangle(c, c + 1, c + 2);
            mb.AddTriangle(c, c + 2, c + 3);
        }
        mb.CreateMesh(side.GetComponent<MeshFilter>().mesh);
    }
}
