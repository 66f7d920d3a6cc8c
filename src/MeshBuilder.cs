using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MeshBuilder class for generating mesh-output from custom geometry.
/// 
/// Intended to be used from a C#-file to generate custom proceduric geometry during
/// runtime. Has support for generating custom vertex-colour aswell as UVs and normals.
/// </summary>
public class MeshBuilder
{
    private List<Vector3> m_Vertices = new List<Vector3> ();
    private List<Vector3> m_Normals = new List<Vector3> ();
    private List<Color32> m_Colours = new List<Color32> ();
    private List<Vector2> m_UVs = new List<Vector2> ();
    private List<int> m_Indices = new List<int> ();
    public List<Vector3> Vertices { get { return m_Vertices; } }
    public List<Vector3> Normals { get { return m_Normals; } }
    public List<Color32> Colours { get { return m_Colours; } }
    public List<Vector2> UVs { get { return m_UVs; } }

    /// <summary>
    /// Add a triangle geometry to the mesh.
    /// 
    /// This can be done to generate mesh before it is uploaded to Unity native mesh
    /// </summary>
    /// <param name="index0">Index0.</param>
    /// <param name="index1">Index1.</param>
    /// <param name="index2">Index2.</param>
    public void AddTriangle (int index0, int index1, int index2) {
        // Indices are not checked here. An index with no matching vertex only shows up when
        // updateMesh assigns the triangles.
        m_Indices.Add (index0);
        m_Indices.Add (index1);
        m_Indices.Add (index2);
    }

    /// <summary>
    /// Populates the given mesh with the generated geometry.
    /// </summary>
    public void CreateMesh(Mesh meshy)
    {
        // The given mesh is filled in place, and the caller keeps its own reference.
        meshy = updateMesh(meshy);
    }

    public void clear()
    {
        m_Vertices.Clear();
        m_Normals.Clear();
        m_UVs.Clear();
        m_Indices.Clear();
        m_Colours.Clear();
        // New lists replace the cleared ones. A list obtained earlier through Vertices, Normals,
        // Colours or UVs no longer belongs to the builder after this.
        m_UVs = new List<Vector2> ();
        m_Normals = new List<Vector3> ();
        m_Vertices = new List<Vector3> ();
        m_Indices = new List<int> ();
        m_Colours = new List<Color32> ();
    }

    public Mesh updateMesh (Mesh mesh) {
        // Vertices are set before triangles because the triangle indices are checked against the
        // vertex count when they are assigned.
        mesh.vertices = m_Vertices.ToArray ();
        mesh.triangles = m_Indices.ToArray ();
        // Each optional channel is applied only when it has one entry per vertex. Otherwise the
        // mesh keeps whatever that channel held before.
        if (m_Colours.Count == m_Vertices.Count) {
            mesh.colors32 = m_Colours.ToArray ();
        }
        if (m_Normals.Count == m_Vertices.Count) {
            mesh.normals = m_Normals.ToArray ();
        }
        if (m_UVs.Count == m_Vertices.Count) {
            mesh.uv = m_UVs.ToArray ();
        }
        mesh.RecalculateBounds ();
        return mesh;
    }
}
