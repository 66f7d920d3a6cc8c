// Stand-in for DOTween (DG.Tweening): DOTween.To/Sequence and the extension methods the scripts call.
using System;
using UnityEngine;
using DG.Tweening.Core;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
        {
            double from = 0;
            return Add(new Tweener(null, duration, () => from = getter(), p => setter(from + (endValue - from) * p)));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T t) where T : Tween
        {
            DOTweenComponent.Instance.tweens.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTweenComponent.Instance.tweens.Remove(t);
            t.nested = true;
            s.items.Add(t);
            s.duration += t.duration;
            return s;
        }

        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            s.delay += interval;
            s.duration += interval;
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t)
        {
            t.active = false;
        }

        // A coroutine on the hidden behaviour that ends when the tween completes or is killed.
        public static YieldInstruction WaitForCompletion(this Tween t)
        {
            DOTweenComponent c = DOTweenComponent.Instance;
            return c.StartCoroutine(c.WaitForCompletion(t));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.Add(new Tweener(target, duration, () => from = target.localPosition.x, p =>
            {
                Vector3 v = target.localPosition;
                v.x = from + (endValue - from) * p;
                target.localPosition = v;
            }));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.Add(new Tweener(target, duration, () => from = target.localPosition.y, p =>
            {
                Vector3 v = target.localPosition;
                v.y = from + (endValue - from) * p;
                target.localPosition = v;
            }));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration, () => from = target.localScale,
                p => target.localScale = from + (endValue - from) * p));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, true);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, false);
        }

        // Fast: each Euler angle turns the short way (at most 180 degrees).
        private static Tweener Rotate(Transform target, Vector3 endValue, float duration, bool local)
        {
            Vector3 from = Vector3.zero;
            Vector3 change = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration, () =>
            {
                from = local ? target.localEulerAngles : target.eulerAngles;
                change = new Vector3(Shortest(endValue.x - from.x), Shortest(endValue.y - from.y), Shortest(endValue.z - from.z));
            }, p =>
            {
                Quaternion q = Quaternion.Euler(from + change * p);
                if (local)
                {
                    target.localRotation = q;
                }
                else
                {
                    target.rotation = q;
                }
            }));
        }

        private static float Shortest(float d)
        {
            d %= 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }

        // Moves through vibrato * duration random offsets (within strength) around the start
        // position, evenly in time, and ends back on it; fadeOut shrinks the offsets towards the end.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // randomness is ignored here and each offset is drawn freely within strength; in
            // DOTween, randomness limits the angle by which each shake direction may differ from
            // the last.
            int n = Math.Max(2, (int)(vibrato * duration));
            Vector3[] points = new Vector3[n + 1];
            for (int i = 1; i < n; i++)
            {
                float f = fadeOut ? (float)(n - i) / n : 1f;
                points[i] = new Vector3(strength.x * Random.Range(-1f, 1f), strength.y * Random.Range(-1f, 1f), strength.z * Random.Range(-1f, 1f)) * f;
            }
            Vector3 from = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration, () => from = target.localPosition, p =>
            {
                float s = p * n;
                int i = Math.Min((int)s, n - 1);
                Vector3 v = from + Vector3.Lerp(points[i], points[i + 1], s - i);
                if (snapping)
                {
                    v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
                }
                target.localPosition = v;
            })).SetEase(Ease.Linear);
        }

        // Kills the tweens whose target is this component; returns how many.
        public static int DOKill(this Component target)
        {
            int n = 0;
            foreach (Tween t in DOTweenComponent.Instance.tweens)
            {
                if (t.active && ReferenceEquals(t.target, target))
                {
                    t.active = false;
                    n++;
                }
            }
            return n;
        }
    }
}
