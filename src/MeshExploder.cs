/*
 * Breaks the current frame of an AnimController into separate quads and scatters them for three
 * seconds. init must run first: it builds one child GameObject per four vertices, sharing the
 * frame's material, and records a velocity, position and spin for each. FixedUpdate then steps
 * every quad under a constant downward pull, hides quads that fall below y -23 and destroys the
 * object after three seconds, and OnDestroy frees the meshes init created.
 */
using UnityEngine;

public class MeshExploder : MonoBehaviour {

    // this script makes a mesh explode in a really cheap way

    Transform[] quads;

    Vector3[] directions;

    Vector3[] positions;
    float[] rotations;
    float time;
    Material material;

    bool playing;

    public void init(AnimController anim)
    {
        playing = true;
        Mesh myMesh = anim.myFrames[anim.currentFrame];

        // Each quad is four consecutive vertices, so the vertex count is taken as a multiple of
        // four.
        quads = new Transform[myMesh.vertices.Length / 4];

        Vector3[] vertices = myMesh.vertices;
        Vector2[] uvs = myMesh.uv;

        directions = new Vector3[myMesh.vertices.Length / 4];
        positions = new Vector3[myMesh.vertices.Length / 4];
        rotations = new float[myMesh.vertices.Length / 4];
        time = Time.time;


        material = anim.filter.GetComponent<MeshRenderer>().sharedMaterial;

        for (int f = 0; f < vertices.Length; f += 4)
        {

            Mesh m = new Mesh();
            m.vertices = new Vector3[] { vertices[f], vertices[f + 1], vertices[f + 2], vertices[f + 3] };
            m.uv = new Vector2[] { uvs[f], uvs[f + 1], uvs[f + 2], uvs[f + 3] };
            m.triangles = new int[] { 0, 1, 2, 0, 2, 3 };

            GameObject go = new GameObject("quad" + f / 4);
            go.AddComponent<MeshRenderer>().sharedMaterial = material;
            go.GetComponent<MeshRenderer>().receiveShadows = false;
            go.GetComponent<MeshRenderer>().useLightProbes = false;
            go.GetComponent<MeshRenderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            go.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

            go.AddComponent<MeshFilter>().mesh = m;

            quads[f / 4] = go.transform;


            go.transform.parent = transform;
            // A tiny per-quad z offset separates overlapping quads, for example the third quad (f
            // 8) sits at z -0.0008.
            go.transform.localPosition = new Vector3(0f, 0f, -f / 10000f);
            go.transform.localRotation = Quaternion.identity;
            go.layer = 31;

            float divver = 5f;
            // Velocity pushes quads outward from the centre and mostly upward: with every corner y
            // at 1, y is (4/5 + 4)/2 = 2.4, plus up to 0.5 either way; z always moves toward
            // negative z.
            directions[f / 4] = new Vector3((vertices[f].x + vertices[f + 1].x + vertices[f + 2].x + vertices[f + 3].x) / divver + Random.Range(-1f,1f), ((vertices[f].y + vertices[f + 1].y + vertices[f + 2].y + vertices[f + 3].y) / divver + 4f) / 2f + Random.Range(-0.5f, 0.5f),Random.Range(-1.5f,-0.5f));
            positions[f / 4] = new Vector3(0, 0, -f / 10000f);
            rotations[f / 4] = Random.Range(-5f, 5f);

		}
	}

    void FixedUpdate()
    {
        if(playing)
        {
            for (int f = 0; f < quads.Length; f++)
            {
                // Each fixed step removes 0.075 from upward speed, giving a falling arc.
                directions[f].y -= 0.075f;
                positions[f].x += directions[f].x / 40f;
                positions[f].y += directions[f].y / 15f;
                if (positions[f].y<-23f) {
                    quads[f].GetComponent<Renderer>().enabled = false;
                }

                positions[f].z += directions[f].z / 15f;
                quads[f].localPosition = positions[f];
                quads[f].Rotate(new Vector3(0, 0, rotations[f]));
            }

            if (time < Time.time - 3f)
            {
                Destroy(gameObject);
            }
        }
    }

    void OnDestroy()
    {
        if (quads != null)
        {
            for (int f = 0; f < quads.Length; f++)
            {
                Destroy(quads[f].GetComponent<MeshFilter>().mesh);
            }
        }
    }
}
