// Stand-in for DOTween's entry points and fluent settings (DG.Tweening): tweens step once a frame in the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            Engine.Tweens += Step;
        }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, t =>
            {
                float from = getter();
                float to = t.relative ? from + endValue : endValue;
                return e => setter(from + (to - from) * e);
            });
        }

        internal static void Add(Tween tween) => active.Add(tween);

        /// <summary>Kills the playing tweens whose target is target; returns how many.</summary>
        internal static int Kill(object target)
        {
            int count = 0;
            foreach (Tween tween in active.ToArray())
            {
                if (!tween.nested && !tween.killed && tween.target == target)
                {
                    tween.End(false);
                    count++;
                }
            }
            return count;
        }

        /// <summary>One frame: each tween made before this frame advances; a finished one, or one whose target is gone, is killed.</summary>
        private static void Step()
        {
            foreach (Tween tween in active.ToArray())
            {
                if (tween.nested || tween.killed || tween.createdFrame >= Time.frameCount)
                {
                    continue;
                }
                try
                {
                    if (!tween.TargetGone)
                    {
                        tween.Advance(tween.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
                    }
                    if (tween.TargetGone || tween.completed)
                    {
                        tween.End(false);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    tween.End(false);
                }
            }
            active.RemoveAll(t => t.nested || t.killed);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => Set(t, x => x.ease = ease);

        /// <summary>loops -1 repeats for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween => Set(t, x => (x.loops, x.loopType) = (loops == 0 ? 1 : loops, loopType));

        public static T SetDelay<T>(this T t, float delay) where T : Tween => Set(t, x => x.delay = delay);

        /// <summary>The end value is added to the start value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween => Set(t, x => x.relative = true);

        /// <summary>isIndependentUpdate: steps with unscaled time.</summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween => Set(t, x => x.independentUpdate = isIndependentUpdate);

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween => Set(t, x => x.onComplete = action);

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween => Set(t, x => x.onUpdate = action);

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween => Set(t, x => x.onKill = action);

        public static Sequence Append(this Sequence s, Tween t) => Set(s, x => x.Add(x.duration, t));

        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => Set(s, x => x.Add(atPosition, t));

        private static T Set<T>(T t, Action<T> change) where T : Tween
        {
            change(t);
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>complete: jumps to the end first (OnComplete runs), then OnKill.</summary>
        public static void Kill(this Tween t, bool complete = false) => t.End(complete);

        /// <summary>Tweens play on their own from the frame after they are made; nothing to start.</summary>
        public static T Play<T>(this T t) where T : Tween => t;

        /// <summary>Back to the start values, delay included; a killed tween stays killed.</summary>
        public static void Restart(this Tween t)
        {
            t.elapsed = 0f;
            t.Rewind();
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new WaitForTween(t);

        private sealed class WaitForTween : CustomYieldInstruction
        {
            private readonly Tween tween;

            public WaitForTween(Tween tween)
            {
                this.tween = tween;
            }

            public override bool keepWaiting => !this.tween.completed && !this.tween.killed;
        }
    }
}
