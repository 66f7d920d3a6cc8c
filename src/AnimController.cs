using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the frames of one Anim data set on a MeshFilter. Many controllers may share one set.
/// Frame numbers (currentFrame, triggers, animate(f)) are 0-based indices into the whole set.
/// </summary>
public class AnimController
{
    public delegate void MyDelegate();

    // Called at the end of every pass; cleared by setAnimation.
    public MyDelegate onComplete;
    public float fps;
    public bool animateOnPause;
    public int currentFrame;
    public string currentAnim;
    public Anim anim;
    public MeshFilter filter;
    public Mesh[] myFrames;

    Dictionary<int, MyDelegate> triggers = new Dictionary<int, MyDelegate>();
    string next;
    int first;
    int last;
    // Frames played since the start of the range, with the fraction of the current one.
    float time;
    bool playing = true;
    // The current frame has not fired its triggers yet.
    bool fresh;
    // A "lastFrame" range has ended and holds.
    bool held;
    // Counts setAnimation calls, so a pass end can tell whether a callback switched.
    int version;

    public AnimController(Anim anim, MeshFilter filter) : this(anim, filter, 15)
    {
    }

    /// <summary>
    /// Starts on the set's first label, looping.
    /// </summary>
    public AnimController(Anim anim, MeshFilter filter, int fps)
    {
        this.anim = anim;
        this.filter = filter;
        this.fps = fps;
        myFrames = anim.frames;
        setAnimation(anim.labels[0], "loop");
    }

    /// <summary>
    /// Plays label from its 1-based frame start; next is "loop", "lastFrame" or the label to go
    /// on with (then looping). An unknown label is logged and the current one keeps playing.
    /// </summary>
    public void setAnimation(string label, string next, int start = 1)
    {
        int i = Array.IndexOf(anim.labels, label);
        if (i < 0)
        {
            Debug.Log("AnimController: no label \"" + label + "\" in " + anim.GetType().Name);
            return;
        }
        currentAnim = label;
        this.next = next;
        first = anim.animations[i] - 1;
        // The last label runs to the end of the set (some sets end their list at totalFrames).
        last = i + 1 < anim.labels.Length ? anim.animations[i + 1] - 2 : anim.totalFrames - 1;
        currentFrame = Math.Max(first, Math.Min(last, first + start - 1));
        time = currentFrame - first;
        fresh = true;
        held = false;
        onComplete = null;
        version++;
    }

    /// <summary>
    /// Advances by the elapsed time times fps, firing triggers and pass ends on the way.
    /// Does nothing while stopped.
    /// </summary>
    public void animate(float frame = -1)
    {
        if (!playing)
        {
            return;
        }
        if (!held)
        {
            time += (animateOnPause ? Time.unscaledDeltaTime : Time.deltaTime) * fps;
        }
        while (playing)
        {
            int v = version;
            if (fresh)
            {
                fresh = false;
                MyDelegate cb;
                if (triggers.TryGetValue(currentFrame, out cb))
                {
                    cb();
                }
                if (v != version)
                {
                    continue;
                }
            }
            if (held || time < currentFrame - first + 1)
            {
                break;
            }
            if (currentFrame < last)
            {
                currentFrame++;
                fresh = true;
                continue;
            }
            // End of a pass.
            if (onComplete != null)
            {
                onComplete();
            }
            if (v != version)
            {
                continue;
            }
            if (next == "lastFrame")
            {
                held = true;
                time = last - first;
                break;
            }
            time -= last - first + 1;
            currentFrame = first;
            fresh = true;
            if (next != "loop")
            {
                MyDelegate done = onComplete;
                string to = next;
                this.next = "loop";
                setAnimation(to, "loop");
                onComplete = done;
            }
        }
        show();
    }

    void show()
    {
        filter.sharedMesh = myFrames[currentFrame];
    }

    /// <summary>
    /// Calls cb whenever frame (0-based in the set) is reached, whatever label plays.
    /// </summary>
    public void addTrigger(int frame, MyDelegate cb)
    {
        MyDelegate had;
        triggers.TryGetValue(frame, out had);
        triggers[frame] = had + cb;
    }

    public void play()
    {
        playing = true;
    }

    public void stop()
    {
        playing = false;
    }
}
