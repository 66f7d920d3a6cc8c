// Stand-in for DOTween (DG.Tweening): the tween types. A tween changes its target over time, eased,
// and calls OnComplete at the end; DOTweenComponent advances it each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear = 1,
        OutQuad = 6
    }

    public enum RotateMode
    {
        Fast
    }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float position;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal bool started;
        internal bool complete;
        internal bool nested;

        // Moves the tween to a time from its start; a tween on a destroyed target is killed.
        internal void Goto(float time)
        {
            if (target is Object && (Object)target == null)
            {
                active = false;
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            position = Math.Min(time, duration);
            Apply(position);
            if (position >= duration)
            {
                complete = true;
                if (!nested)
                {
                    active = false;
                }
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }

        protected abstract void Startup();
        protected abstract void Apply(float time);
    }

    // One value from its start (read when the tween starts) to its end.
    public class Tweener : Tween
    {
        private readonly Action startup;
        private readonly Action<float> setter;

        internal Tweener(object target, float duration, Action startup, Action<float> setter)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.setter = setter;
        }

        protected override void Startup()
        {
            startup();
        }

        protected override void Apply(float time)
        {
            float p = duration > 0f ? time / duration : 1f;
            setter(ease == Ease.Linear ? p : -p * (p - 2f));
        }
    }

    // Appended tweens run one after another after the prepended interval, driven by the sequence.
    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();
        internal float delay;

        protected override void Startup()
        {
        }

        /// <summary>
        /// A sequence's own ease is ignored here because its time reaches the items unchanged,
        /// while DOTween applies an ease set on a sequence to its whole timeline.
        /// </summary>
        protected override void Apply(float time)
        {
            float t = time - delay;
            foreach (Tween item in items)
            {
                if (t < 0f)
                {
                    break;
                }
                if (item.active && !item.complete)
                {
                    item.Goto(Math.Min(t, item.duration));
                }
                t -= item.duration;
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // The hidden behaviour that updates all tweens by Time.deltaTime.
    public class DOTweenComponent : MonoBehaviour
    {
        internal static DOTweenComponent instance;
        internal readonly List<Tween> tweens = new List<Tween>();

        internal static DOTweenComponent Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("[DOTween]");
                    Object.DontDestroyOnLoad(go);
                    instance = go.AddComponent<DOTweenComponent>();
                }
                return instance;
            }
        }

        private void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active)
                {
                    t.Goto(t.position + dt);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }

        internal System.Collections.IEnumerator WaitForCompletion(Tween t)
        {
            while (t.active && !t.complete)
            {
                yield return null;
            }
        }
    }
}
