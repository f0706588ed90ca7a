/*
 * Turns pointer movement reported by a subclass into the shared TouchData: the subclass calls
 * RegisterInput on each frame its touch is valid, then ProcessInput once per frame. Deltas older
 * than AveragingDuration are dropped and the rest averaged, and an invalid touch clears everything
 * so TouchData reads inactive with zero deltas. The early execution order lets default-order
 * scripts read this frame's TouchData in the same update phase.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Vector2 = UnityEngine.Vector2;
using System.Collections.Generic;

namespace Main.InputModule
{
    [DefaultExecutionOrder(-20)]
    public abstract class InputProcessor : MonoBehaviour
    {
        public static Action<Vector2> ScreenTouch;
        public static Action GoldLevelTVTouched;
        protected EventSystem eventSystem;
        protected bool touchValid;
        private List<FrameInput> frameInputs;
        /// <summary>
        /// Overwritten by each RegisterInput with the offset from where the touch began, not a sum
        /// of frame deltas.
        /// </summary>
        private Vector2 totalDelta;
        public static TouchData TouchData { get; protected set; }

        /// <summary>
        /// The drag speed is the average over this span, so one jittery frame does not jerk the player.
        /// </summary>
        private const float AveragingDuration = 0.1f;

        private void Start()
        {
            eventSystem = EventSystem.current;
            frameInputs = new List<FrameInput>();
        }

        protected void RegisterInput(Vector2 frameDelta, Vector2 totalDelta)
        {
            frameInputs.Add(new FrameInput(Time.time, frameDelta));
            this.totalDelta = totalDelta;
        }

        protected bool IsPointerOverUIObject(Vector2 pointerPosition)
        {
            return eventSystem != null && eventSystem.IsPointerOverGameObject();
        }

        /// <summary>
        /// Publishes this frame's touch: whether a valid touch is down, its averaged frame delta and its delta
        /// since it began.
        /// </summary>
        protected void ProcessInput()
        {
            // Example: at Time.time 1.00 with entries stamped 0.88, 0.95 and 0.99, only the first
            // is dropped, since 0.12 exceeds 0.1.
            frameInputs.RemoveAll(frameInput => Time.time - frameInput.TimeStamp > AveragingDuration);
            if (!touchValid)
            {
                frameInputs.Clear();
                totalDelta = Vector2.zero;
            }
            TouchData = new TouchData(touchValid, GetAverageDelta(), totalDelta);
        }

        private Vector2 GetAverageDelta()
        {
            if (frameInputs.Count == 0)
            {
                return Vector2.zero;
            }
            Vector2 sum = Vector2.zero;
            frameInputs.ForEach(frameInput => sum += frameInput.Delta);
            // A mean per recorded frame, not per second: deltas (4,0) and (2,0) give (3,0), so the
            // result stays in pixels per frame.
            return sum / frameInputs.Count;
        }

        protected readonly struct FrameInput
        {
            public readonly float TimeStamp { get; }
            public readonly Vector2 Delta { get; }
            public FrameInput(float timeStamp, Vector2 delta)
            {
                TimeStamp = timeStamp;
                Delta = delta;
            }
        }
    }

    public readonly struct TouchData
    {
        public readonly bool IsActive { get; }
        public readonly Vector2 FrameDelta { get; }
        public readonly Vector2 TotalDelta { get; }
        public TouchData(bool isActive, Vector2 frameDelta, Vector2 totalDelta)
        {
            IsActive = isActive;
            FrameDelta = frameDelta;
            TotalDelta = totalDelta;
        }
    }
}
