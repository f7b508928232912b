// Stands in for DOTween's Tween, Tweener, TweenCallback and TweenSettingsExtensions (DG.Tweening)
// and its getter and setter delegates (DG.Tweening.Core): a tween reads its start value once its
// delay is over, then moves a value to its end value on the engine's clock, eased and looped as set.
using System;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        private const float BackOvershoot = 1.70158f;

        public TweenCallback onComplete;

        internal object id;
        internal object target;
        internal TweenCallback onStart;
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal float delay;
        internal bool isIndependentUpdate;
        internal bool isPlaying = true;
        internal bool killed;
        internal int createdFrame;

        private bool started;
        // Sums of frame steps, in double so that n steps of 1/n seconds reach a whole second.
        private double waited;
        private double elapsed;

        // The settings are instance methods rather than DOTween's extension methods, since
        // TutorialPanel.cs chains them without a using of DG.Tweening.
        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// loops is the number of cycles, -1 for endless; 0 counts as 1.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            this.loopType = loopType;
            return this;
        }

        public Tween SetId(object id)
        {
            this.id = id;
            return this;
        }

        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        /// <summary>
        /// With isIndependentUpdate the tween runs in unscaled time.
        /// </summary>
        public Tween SetUpdate(bool isIndependentUpdate)
        {
            this.isIndependentUpdate = isIndependentUpdate;
            return this;
        }

        /// <summary>
        /// Called once when the tween starts, after its delay.
        /// </summary>
        public Tween OnStart(TweenCallback action)
        {
            onStart = action;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal abstract void Startup();

        internal abstract void Apply(float easedPosition);

        /// <summary>
        /// Moves the tween on by deltaTime: the delay first, then the loops. Completes it after
        /// its last loop; an endless loop never completes.
        /// </summary>
        internal void Advance(float deltaTime)
        {
            if (!started)
            {
                waited += deltaTime;
                if (waited < delay)
                {
                    return;
                }
                deltaTime = (float)(waited - delay);
                Begin();
                if (killed)
                {
                    return;
                }
            }
            elapsed += deltaTime;
            if (loops != -1 && elapsed >= duration * loops)
            {
                Complete();
                return;
            }
            if (duration <= 0f)
            {
                Apply(EaseAt(1f));
                return;
            }
            int cycle = (int)(elapsed / duration);
            float position = (float)((elapsed - cycle * (double)duration) / duration);
            if (loopType == LoopType.Yoyo && cycle % 2 == 1)
            {
                position = 1f - position;
            }
            Apply(EaseAt(position));
        }

        /// <summary>
        /// Sends the tween to where its last loop ends, kills it and raises onComplete.
        /// </summary>
        internal void Complete()
        {
            if (!started)
            {
                Begin();
                if (killed)
                {
                    return;
                }
            }
            bool endsAtStart = loopType == LoopType.Yoyo && loops % 2 == 0;
            Apply(EaseAt(endsAtStart ? 0f : 1f));
            DOTween.Remove(this);
            if (onComplete != null)
            {
                onComplete();
            }
        }

        private void Begin()
        {
            started = true;
            Startup();
            if (onStart != null)
            {
                onStart();
            }
        }

        private float EaseAt(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutCubic:
                    t -= 1f;
                    return t * t * t + 1f;
                case Ease.InBack:
                    return t * t * ((BackOvershoot + 1f) * t - BackOvershoot);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((BackOvershoot + 1f) * t + BackOvershoot) + 1f;
                default:
                    return -t * (t - 2f);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    /// <summary>
    /// A tween of one value of type T, read through getter and written through setter.
    /// </summary>
    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, float, T> interpolate;
        private T startValue;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> interpolate)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.interpolate = interpolate;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void Apply(float easedPosition)
        {
            setter(interpolate(startValue, endValue, easedPosition));
        }
    }
}
