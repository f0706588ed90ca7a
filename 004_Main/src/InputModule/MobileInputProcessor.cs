using UnityEngine;
using UnityEngine.EventSystems;

namespace Main.InputModule
{
    /// <summary>
    /// Order -30 runs before the base order of -20, so this subclass's frame input comes before
    /// other scripts at -20.
    /// </summary>
    [DefaultExecutionOrder(-30)]
    public class MobileInputProcessor : InputProcessor
    {
        private Vector2 touchStartPosition;

        private void LateUpdate()
        {
        }

        /// <summary>
        /// Touch is only valid when this returns true.
        /// </summary>
        private bool GetMasterTouch(out Touch touch)
        {
            touch = default;
            return default;
        }
    }
}
