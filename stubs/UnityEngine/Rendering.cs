// Stand-in for Unity's render types. Nothing is drawn: meshes, materials, sprites, renderers and particle systems
// hold their data; the camera maps between screen and world as Unity's does.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }

    public enum ReflectionProbeUsage
    {
        Off,
        BlendProbes
    }
}

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        Sprite()
        {
        }
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
        public int renderQueue = 3000;
        public Color color = Color.white;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(Material source)
        {
            renderQueue = source.renderQueue;
            color = source.color;
            colors = new Dictionary<string, Color>(source.colors);
            name = source.name;
        }

        internal Material()
        {
        }

        public void SetColor(string property, Color value)
        {
            colors[property] = value;
            if (property == "_Color")
            {
                color = value;
            }
        }
    }

    public sealed class Mesh : Object
    {
        /// <summary>
        /// These are plain fields here, so writing into a returned array changes the mesh in place.
        /// In Unity, vertices and the other arrays are properties that return copies, and a change
        /// takes effect only when the array is assigned back.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Vector3[] normals = new Vector3[0];
        public Color32[] colors32 = new Color32[0];
        /// <summary>
        /// Changes only through RecalculateBounds or direct assignment here; in Unity, assigning
        /// triangles also recalculates the bounding volume.
        /// </summary>
        public Bounds bounds;

        public void Clear()
        {
            vertices = new Vector3[0];
            uv = new Vector2[0];
            triangles = new int[0];
            normals = new Vector3[0];
            colors32 = new Color32[0];
        }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0)
            {
                bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Vector3 min = vertices[0], max = vertices[0];
            foreach (Vector3 v in vertices)
            {
                min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }
    }

    // Reading .mesh gives this filter its own copy of a shared mesh, as Unity does.
    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh;
        bool own;

        public Mesh mesh
        {
            get
            {
                if (!own && sharedMesh != null)
                {
                    sharedMesh = Instantiate(sharedMesh);
                }
                own = true;
                return sharedMesh ?? (sharedMesh = new Mesh());
            }
            set
            {
                sharedMesh = value;
                own = true;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Kept apart from sharedMaterials here, so setting one leaves the other as it was. In
        /// Unity, sharedMaterial is the first entry of sharedMaterials.
        /// </summary>
        public Material sharedMaterial;
        public Material[] sharedMaterials;
        public bool receiveShadows = true;
        public bool useLightProbes = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        public Rendering.ReflectionProbeUsage reflectionProbeUsage = Rendering.ReflectionProbeUsage.BlendProbes;
        bool own;

        public Material material
        {
            get
            {
                if (!own)
                {
                    sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
                    own = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                own = true;
            }
        }

        public Material[] materials
        {
            // Once sharedMaterials is set, this returns that same array without copying its
            // materials. Unity's materials gives per-renderer copies of every material. Only while
            // sharedMaterials is null does this fall back to the single copied material.
            get { return sharedMaterials ?? (sharedMaterials = new[] { material }); }
            set { sharedMaterials = value; }
        }

        // Seen by the camera: drawn while enabled on an active object.
        public bool isVisible
        {
            // No view test is made, so an object outside every camera still counts as visible
            // here, unlike Unity.
            get { return enabled && gameObject.activeInHierarchy; }
        }

        public Bounds bounds
        {
            get
            {
                Mesh m = GetComponent<MeshFilter>()?.sharedMesh;
                // Only the mesh size scaled by lossyScale is used, centred on the transform
                // position; the mesh bounds' centre offset and the rotation are ignored. Unity's
                // bounds is the world-space box around the rotated mesh bounds.
                Vector3 size = m == null ? Vector3.zero : Vector3.Scale(m.bounds.size, transform.lossyScale);
                return new Bounds(transform.position, size);
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // A particle system is alive from Play for its duration plus the particles' lifetime.
    public sealed class ParticleSystem : Component, IEngineComponent
    {
        public float duration = 1f;
        public float startLifetime = 1f;
        public bool playOnAwake = true;
        public float emissionRate = 10f;
        float started = float.NegativeInfinity, simulated;

        void IEngineComponent.OnActivate()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        public void Play()
        {
            started = Time.time;
            simulated = 0f;
        }

        public void Stop()
        {
            started = Time.time - duration;
        }

        public bool isPlaying
        {
            get { return Time.time + simulated < started + duration; }
        }

        public bool IsAlive()
        {
            return Time.time + simulated < started + duration + startLifetime;
        }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            if (restart)
            {
                Play();
            }
            simulated += t;
        }
    }

    public sealed class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                foreach (Object o in Runtime.FindObjects(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        float HalfHeight(float depth)
        {
            return orthographic ? orthographicSize : depth * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2f) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2f);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z), w = h * Screen.width / Screen.height;
            Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(local.z), w = h * Screen.width / Screen.height;
            return new Vector3((local.x / w + 1f) / 2f * Screen.width, (local.y / h + 1f) / 2f * Screen.height, local.z);
        }
    }

    // The legacy on-screen text of old Unity versions.
    public sealed class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }
}
