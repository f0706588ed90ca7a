// Stand-in for Unity's Input: the game reads the state that the host sets for the coming frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly List<Touch> touchList = new List<Touch>();
        private static readonly HashSet<int> buttonsHeld = new HashSet<int>();
        private static readonly HashSet<int> buttonsDown = new HashSet<int>();
        private static readonly HashSet<int> buttonsUp = new HashSet<int>();
        private static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static Vector2 mouseScrollDelta { get; private set; }

        public static int touchCount => touchList.Count;

        public static Touch GetTouch(int index) => touchList[index];

        public static bool GetMouseButton(int button) => buttonsHeld.Contains(button);

        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);

        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);

        public static bool GetKey(KeyCode key) => keysPressed.Contains(key);

        public static bool GetKeyDown(KeyCode key) => keysPressed.Contains(key);

        /// <summary>Host: a finger (and the left mouse button) goes down, moves or lifts at a screen point.</summary>
        public static void Touch(TouchPhase phase, Vector2 position)
        {
            Vector2 last = phase == TouchPhase.Began || touchList.Count == 0 ? position : touchList[0].position;
            touchList.Clear();
            touchList.Add(new Touch { phase = phase, position = position, deltaPosition = position - last });
            Mouse(0, phase != TouchPhase.Ended, position);
        }

        /// <summary>Host: a mouse button goes down or up at a screen point.</summary>
        public static void Mouse(int button, bool down, Vector2 position)
        {
            mousePosition = position;
            if (down && buttonsHeld.Add(button))
            {
                buttonsDown.Add(button);
            }
            else if (!down && buttonsHeld.Remove(button))
            {
                buttonsUp.Add(button);
            }
        }

        /// <summary>Host: the wheel turns by delta for one frame.</summary>
        public static void Scroll(float delta)
        {
            mouseScrollDelta = new Vector2(0f, delta);
        }

        /// <summary>Host: the keys are pressed together for one frame.</summary>
        public static void Keys(IEnumerable<KeyCode> keys)
        {
            keysPressed.UnionWith(keys);
        }

        /// <summary>What lasts one frame ends: a new touch stands still, a lifted one is gone.</summary>
        internal static void EndFrame()
        {
            for (int i = touchList.Count - 1; i >= 0; i--)
            {
                Touch touch = touchList[i];
                if (touch.phase == TouchPhase.Ended)
                {
                    touchList.RemoveAt(i);
                    continue;
                }
                touch.phase = TouchPhase.Stationary;
                touch.deltaPosition = Vector2.zero;
                touchList[i] = touch;
            }
            buttonsDown.Clear();
            buttonsUp.Clear();
            keysPressed.Clear();
            mouseScrollDelta = Vector2.zero;
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
    }

    /// <summary>The keys the project's code reads.</summary>
    public enum KeyCode
    {
        End,
        F1,
        F2,
        F3,
        F4,
        F5,
        Home,
        LeftControl,
        PageDown,
        PageUp,
        Delete,
        Escape,
        Z,
        Y,
        C,
        S,
        T,
    }
}
