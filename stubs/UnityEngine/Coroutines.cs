// Stand-in for Unity's coroutines and yield instructions, stepped by the Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object wait;
        private int waitFrame;
        private float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.stack.Push(routine);
        }

        internal void Step(bool endOfFrame)
        {
            bool ready = this.wait switch
            {
                WaitForEndOfFrame => endOfFrame,
                WaitForSeconds => !endOfFrame && Time.time >= this.resumeAt && Time.frameCount > this.waitFrame,
                Coroutine other => !endOfFrame && other.done,
                _ => !endOfFrame && Time.frameCount > this.waitFrame,
            };
            if (ready)
            {
                this.Advance();
            }
        }

        /// <summary>Runs the routine up to its next yield; a yielded IEnumerator runs nested, as in Unity.</summary>
        internal void Advance()
        {
            while (this.stack.Count > 0 && !this.done)
            {
                IEnumerator top = this.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    this.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    this.stack.Push(nested);
                    continue;
                }
                this.wait = top.Current;
                this.waitFrame = Time.frameCount;
                if (this.wait is WaitForSeconds seconds)
                {
                    this.resumeAt = Time.time + seconds.seconds;
                }
                return;
            }
            this.done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Unity steps it as an IEnumerator: it waits while keepWaiting.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => this.keepWaiting;

        public void Reset()
        {
        }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float until;

        public WaitForSecondsRealtime(float time)
        {
            // The wait is counted from construction, whereas Unity starts it the first time the
            // instruction is checked, so an instance made early ends sooner here.
            this.until = Time.unscaledTime + time;
        }

        public override bool keepWaiting => Time.unscaledTime < this.until;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => !this.predicate();
    }
}
