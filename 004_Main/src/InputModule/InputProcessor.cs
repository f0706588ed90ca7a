using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Vector2 = UnityEngine.Vector2;
using System.Collections.Generic;

namespace Main.InputModule
{
    /// <summary>
    /// Negative execution order runs this before default-order scripts, so the touch data is
    /// already updated when gameplay reads it in the same frame.
    /// </summary>
    [DefaultExecutionOrder(-20)]
    public abstract class InputProcessor : MonoBehaviour
    {
        public static Action<Vector2> ScreenTouch;
        public static Action GoldLevelTVTouched;
        protected EventSystem eventSystem;
        protected bool touchValid;
        private List<FrameInput> frameInputs;
        private Vector2 totalDelta;
        /// <summary>
        /// Static, so any script can read the current touch without holding a reference to a
        /// processor.
        /// </summary>
        public static TouchData TouchData { get; protected set; }

        private void Start()
        {
        }

        protected void RegisterInput(Vector2 frameDelta, Vector2 totalDelta)
        {
        }

        /// <summary>
        /// Touches over menus can be ignored using this check, so they do not move gameplay.
        /// </summary>
        protected bool IsPointerOverUIObject(Vector2 pointerPosition)
        {
            return default;
        }

        protected void ProcessInput()
        {
        }

        private Vector2 GetAverageDelta()
        {
            return default;
        }

        /// <summary>
        /// A timestamped frame delta, so deltas can be grouped over a span of time.
        /// </summary>
        protected readonly struct FrameInput
        {
            public readonly float TimeStamp => default;
            public readonly Vector2 Delta => default;
            public FrameInput(float timeStamp, Vector2 delta)
            {
            }
        }
    }

    public readonly struct TouchData
    {
        public readonly bool IsActive => default;
        public readonly Vector2 FrameDelta => default;
        public readonly Vector2 TotalDelta => default;
        public TouchData(bool isActive, Vector2 frameDelta, Vector2 totalDelta)
        {
        }
    }
}
