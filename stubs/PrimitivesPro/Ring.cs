// Stand-in for PrimitivesPro's Ring primitive (PrimitivesPro.GameObjects.Ring): a flat ring between
// radius0 and radius1, built into this object's MeshFilter.
using UnityEngine;

namespace PrimitivesPro.GameObjects
{
    public class Ring : MonoBehaviour
    {
        public float radius0;
        public float radius1;
        public int segments = 32;

        // Two vertices per segment (inner, outer) in the XZ plane, facing up.
        public void GenerateGeometry()
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            if (filter == null)
            {
                return;
            }
            Vector3[] vertices = new Vector3[segments * 2];
            Vector3[] normals = new Vector3[segments * 2];
            int[] triangles = new int[segments * 6];
            for (int i = 0; i < segments; i++)
            {
                float a = 2f * Mathf.PI * i / segments;
                Vector3 dir = new Vector3(Mathf.Cos(a), 0f, Mathf.Sin(a));
                vertices[i * 2] = dir * radius0;
                vertices[i * 2 + 1] = dir * radius1;
                normals[i * 2] = Vector3.up;
                normals[i * 2 + 1] = Vector3.up;
                int j = (i + 1) % segments * 2;
                int[] quad = { i * 2, j, i * 2 + 1, i * 2 + 1, j, j + 1 };
                quad.CopyTo(triangles, i * 6);
            }
            Mesh mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.normals = normals;
            mesh.triangles = triangles;
            mesh.RecalculateBounds();
            filter.sharedMesh = mesh;
        }
    }
}
