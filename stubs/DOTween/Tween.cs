// Stand-in for DOTween's tween types (DG.Tweening): a tween is a timeline of delay, loops and eased progress, stepped by DOTween.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear, InSine, OutSine, InCubic, OutCubic, OutQuad, OutQuart, OutBack,
    }

    public enum LoopType
    {
        Restart, Yoyo,
    }

    public enum RotateMode
    {
        Fast, LocalAxisAdd,
    }

    public enum UpdateType
    {
        Normal,
    }

    public abstract class Tween
    {
        /// <summary>Seconds added up frame by frame miss a boundary by rounding; this much short still counts as there.</summary>
        private const float Tolerance = 1e-5f;

        internal readonly object target;
        internal readonly int createdFrame = Time.frameCount;
        internal float duration, delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, independentUpdate, nested, begun, completed, killed;
        internal float elapsed;
        internal TweenCallback onComplete, onUpdate, onKill;

        internal Tween(object target, float duration)
        {
            this.target = target;
            this.duration = Math.Max(duration, 0f);
            DOTween.Add(this);
        }

        /// <summary>Delay and every loop; an endless tween counts one loop (inside a sequence).</summary>
        internal float Span => this.delay + this.duration * Math.Max(this.loops, 1);

        /// <summary>True when the tween has a Unity target that was destroyed.</summary>
        internal bool TargetGone => this.target is UnityEngine.Object o && o == null;

        internal void Advance(float dt)
        {
            this.elapsed += dt;
            this.Seek(this.elapsed);
        }

        /// <summary>Shows the tween at time (delay included).</summary>
        internal void Seek(float time)
        {
            if (time < this.delay - Tolerance)
            {
                return;
            }
            time = Math.Max(time - this.delay, 0f);
            bool done = this.loops >= 0 && time >= this.duration * this.loops - Tolerance;
            int loop = done ? this.loops - 1 : 0;
            float position = 1f;
            if (!done && this.duration > 0f)
            {
                loop = (int)(time / this.duration);
                position = time / this.duration - loop;
            }
            this.Render(this.loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - position : position);
            Fire(this.onUpdate);
            if (done && !this.completed)
            {
                this.completed = true;
                Fire(this.onComplete);
            }
        }

        /// <summary>Back to the start values, not completed.</summary>
        internal virtual void Rewind()
        {
            if (this.begun)
            {
                this.Render(0f);
            }
            this.completed = false;
        }

        internal virtual void End(bool complete)
        {
            if (this.killed)
            {
                return;
            }
            if (complete && !this.completed && this.loops >= 0)
            {
                this.Seek(this.Span);
            }
            this.killed = true;
            Fire(this.onKill);
        }

        /// <summary>Applies the eased value for position (0 to 1) within one loop.</summary>
        protected abstract void Render(float position);

        protected static float Evaluate(Ease ease, float t)
        {
            float u = 1f - t;
            return ease switch
            {
                Ease.InSine => 1f - MathF.Cos(t * MathF.PI / 2f),
                Ease.OutSine => MathF.Sin(t * MathF.PI / 2f),
                Ease.InCubic => t * t * t,
                Ease.OutCubic => 1f - u * u * u,
                Ease.OutQuad => 1f - u * u,
                Ease.OutQuart => 1f - u * u * u * u,
                Ease.OutBack => 1f - u * u * (2.70158f * u - 1.70158f),
                _ => t,
            };
        }

        /// <summary>Runs a callback; an exception is logged, as DOTween's safe mode does.</summary>
        private static void Fire(TweenCallback callback)
        {
            try
            {
                callback?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    /// <summary>Drives one value: setup runs when the tween first renders (start values read then) and returns the applier.</summary>
    public sealed class Tweener : Tween
    {
        private readonly Func<Tweener, Action<float>> setup;
        private Action<float> apply;

        internal Tweener(object target, float duration, Func<Tweener, Action<float>> setup) : base(target, duration)
        {
            this.setup = setup;
        }

        protected override void Render(float position)
        {
            if (!this.begun)
            {
                this.begun = true;
                this.apply = this.setup(this);
            }
            this.apply(Evaluate(this.ease, position));
        }
    }

    /// <summary>Nested tweens placed on one timeline; the sequence steps them, they are not stepped on their own.</summary>
    public sealed class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> children = new List<(float, Tween)>();
        private float shown;

        internal Sequence() : base(null, 0f)
        {
            this.ease = Ease.Linear;
        }

        internal void Add(float at, Tween tween)
        {
            tween.nested = true;
            this.children.Add((at, tween));
            this.duration = Math.Max(this.duration, at + tween.Span);
        }

        protected override void Render(float position)
        {
            this.begun = true;
            float time = Evaluate(this.ease, position) * this.duration;
            if (time < this.shown)
            {
                this.Rewind();
            }
            foreach ((float at, Tween tween) in this.children)
            {
                float local = time - at;
                if (local >= 0f && !tween.killed && !tween.TargetGone && !(tween.completed && local >= tween.Span))
                {
                    tween.Seek(local);
                }
            }
            this.shown = time;
        }

        internal override void Rewind()
        {
            for (int i = this.children.Count - 1; i >= 0; i--)
            {
                this.children[i].tween.Rewind();
            }
            this.shown = 0f;
            this.completed = false;
        }

        internal override void End(bool complete)
        {
            base.End(complete);
            this.children.ForEach(c => c.tween.End(false));
        }
    }
}
