using UnityEngine;
using DG.Tweening;
#pragma warning disable 1591

public class Anim : MonoBehaviour
{
    public bool LogAnims = false;

    protected string gname;
    [HideInInspector]
    public bool animating;
    public int animLocks;

    [HideInInspector]
    public bool overrideStart;
    [HideInInspector]
    public Vector3 startPos;
    [HideInInspector]
    public Tweener anim;

    [HideInInspector]
    public Forklift fork;

    // Frame tables filled by each data set's init(): labels[i] starts at the 1-based frame
    // animations[i]; per frame, 8 floats a quad in uvts and vertices, one 0-255 alpha a quad.
    public float offsetX;
    public float offsetY;
    public string[] labels;
    public int[] animations;
    public int totalFrames;
    public float[][] uvts;
    public float[][] vertices;
    public int[][] alpha;
    // One mesh a frame, built by init() from the tables.
    public Mesh[] frames;

    /// <summary>
    /// Builds each frame's mesh from the tables; subclasses fill them first and call this last.
    /// Art pixels are scaled by 0.00525 with y negated, and v is flipped (the atlas has v = 0 on
    /// top). A null alpha table means opaque.
    /// </summary>
    public virtual void init()
    {
        frames = new Mesh[totalFrames];
        MeshBuilder mb = new MeshBuilder();
        for (int f = 0; f < totalFrames; f++)
        {
            mb.clear();
            for (int k = 0; k < uvts[f].Length / 8; k++)
            {
                for (int c = k * 8; c < k * 8 + 8; c += 2)
                {
                    mb.Vertices.Add(new Vector3(vertices[f][c] * 0.00525f + offsetX, -vertices[f][c + 1] * 0.00525f + offsetY, 0));
                    mb.UVs.Add(new Vector2(uvts[f][c], 1 - uvts[f][c + 1]));
                    mb.Colours.Add(new Color32(255, 255, 255, alpha == null ? (byte)255 : (byte)alpha[f][k]));
                }
                mb.AddTriangle(4 * k, 4 * k + 1, 4 * k + 2);
                mb.AddTriangle(4 * k, 4 * k + 2, 4 * k + 3);
            }
            frames[f] = new Mesh();
            mb.CreateMesh(frames[f]);
        }
    }

    /// <summary>
    /// Blank tables for a set whose art is missing: the labels with their frame counts, each
    /// frame one unit square standing on the origin.
    /// </summary>
    protected void placeholder(string[] names, int[] counts)
    {
        labels = names;
        animations = new int[names.Length + 1];
        animations[0] = 1;
        for (int i = 0; i < names.Length; i++)
        {
            animations[i + 1] = animations[i] + counts[i];
        }
        totalFrames = animations[names.Length] - 1;
        uvts = new float[totalFrames][];
        vertices = new float[totalFrames][];
        float[] uv = { 0f, 0f, 1f, 0f, 1f, 1f, 0f, 1f };
        float[] square = { -95.24f, -190.48f, 95.24f, -190.48f, 95.24f, 0f, -95.24f, 0f };
        for (int f = 0; f < totalFrames; f++)
        {
            uvts[f] = uv;
            vertices[f] = square;
        }
    }

    protected virtual void Start()
    {
        gname = name;
    }

    /// <summary>
    /// Idle only at exactly zero; unbalanced UnFreeze calls drive the count negative and keep it
    /// non-idle.
    /// </summary>
    public virtual bool IsIdle()
    {
        return animLocks == 0;
    }

    /// <summary>
    /// Freezing shares the lock counter with animations.
    /// </summary>
    public virtual void Freeze()
    {
        animLocks++;
    }

    public virtual void UnFreeze()
    {
        animLocks--;
    }

    public virtual void LockAnimStart()
    {
        animLocks++;
    }

    /// <summary>
    /// Ending an animation kills the current tween before releasing its lock, so a finished or
    /// interrupted tween cannot keep driving the object once it counts as idle.
    /// </summary>
    public virtual void UnlockAnimEnd()
    {
        if (anim != null)
        {
            anim.Kill();
        }
        animLocks--;
    }


    public virtual void SetValues_() { }

    public virtual void StepA() { }

    public virtual void StepB_() { }
}

// Type of the fork field; nothing in the game uses its members.
public class Forklift
{
}
