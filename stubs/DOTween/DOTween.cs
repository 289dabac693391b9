/*
 * Stand-in for DOTween (DG.Tweening): Transform.DOLocalRotate with SetEase and OnComplete, turning
 * the transform over the frames from its local angles to the end angles (FastBeyond360: the whole
 * way, full turns included).
 */
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { FastBeyond360 }
    public enum Ease { Linear }
    public delegate void TweenCallback();

    public class Tweener
    {
        private static readonly List<Tweener> running = new List<Tweener>();
        private static bool hooked;

        private readonly Transform target;
        private readonly Vector3 from, to;
        private readonly float duration;
        private float elapsed;
        private TweenCallback onComplete;

        internal Tweener(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            from = target.localEulerAngles;
            this.to = to;
            this.duration = duration;
            running.Add(this);
            if (!hooked)
            {
                hooked = true;
                Engine.AfterUpdate += UpdateAll;
            }
        }

        /// <summary>
        /// The ease is ignored, so every tween here moves linearly; DOTween applies the chosen
        /// ease, and OutQuad when none is set.
        /// </summary>
        public Tweener SetEase(Ease ease) { return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        private static void UpdateAll()
        {
            foreach (Tweener t in running.ToArray())
            {
                if (!t.target)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                float p = t.elapsed + 1e-4f >= t.duration ? 1 : t.elapsed / t.duration;
                t.target.localEulerAngles = t.from + (t.to - t.from) * p;
                if (p >= 1)
                {
                    running.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new Tweener(target, endValue, duration);
        }
    }
}
