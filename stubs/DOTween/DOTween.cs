// Stands in for DOTween's DOTween class (DG.Tweening): creates tweens on the engine's clock, and
// kills or plays them by id or target. The tweens are driven once a frame by a hidden component on
// a DontDestroyOnLoad object, made again whenever it is gone; the tweens of a world whose objects
// were all destroyed go with it.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent driver;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new TweenerCore<int>(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t)));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Add(new TweenerCore<Vector2>(getter, setter, endValue, duration,
                (a, b, t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t)));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new TweenerCore<Vector3>(getter, setter, endValue, duration,
                (a, b, t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t)));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Add(new TweenerCore<Color>(getter, setter, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t)));
        }

        /// <summary>
        /// Kills every tween whose id or target is targetOrId. With complete, each is first sent
        /// to its end and raises onComplete, but for endless loops. Returns how many were killed.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            int count = 0;
            foreach (Tween tween in Current())
            {
                if (!tween.killed && (Same(tween.id, targetOrId) || Same(tween.target, targetOrId)))
                {
                    Stop(tween, complete);
                    count++;
                }
            }
            return count;
        }

        public static int KillAll(bool complete = false)
        {
            int count = 0;
            foreach (Tween tween in Current())
            {
                if (!tween.killed)
                {
                    Stop(tween, complete);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Plays the paused tweens whose id or target is targetOrId; returns how many.
        /// </summary>
        public static int Play(object targetOrId)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            int count = 0;
            foreach (Tween tween in Current())
            {
                if (!tween.killed && !tween.isPlaying && (Same(tween.id, targetOrId) || Same(tween.target, targetOrId)))
                {
                    tween.isPlaying = true;
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// One frame of every tween made before this frame: normal ones in scaled time,
        /// SetUpdate(true) ones in unscaled time. A tween that throws is killed with a warning.
        /// </summary>
        internal static void Update()
        {
            int frame = Time.frameCount;
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.killed || !tween.isPlaying || tween.createdFrame >= frame)
                {
                    continue;
                }
                try
                {
                    tween.Advance(tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: a tween threw and was killed: " + e);
                    Remove(tween);
                }
            }
        }

        internal static void Remove(Tween tween)
        {
            tween.killed = true;
            tweens.Remove(tween);
        }

        private static Tweener Add(Tweener tween)
        {
            if (driver == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            tween.createdFrame = Time.frameCount;
            tweens.Add(tween);
            return tween;
        }

        /// <summary>
        /// A snapshot of the live tweens; none are live once the driver is gone.
        /// </summary>
        private static Tween[] Current()
        {
            if (driver == null)
            {
                tweens.Clear();
            }
            return tweens.ToArray();
        }

        private static void Stop(Tween tween, bool complete)
        {
            if (complete && tween.loops != -1)
            {
                tween.Complete();
            }
            else
            {
                Remove(tween);
            }
        }

        private static bool Same(object a, object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            return a != null && !(a is UnityEngine.Object) && a.Equals(b);
        }
    }
}
