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
