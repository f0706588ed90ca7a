using Main.InputModule;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Main.InputModule
{
    /// <summary>
    /// Order -30 matches the mobile processor, so mouse input is handled just as early as touch
    /// input.
    /// </summary>
    [DefaultExecutionOrder(-30)]
    public class StandaloneInputProcessor : InputProcessor
    {
        private Vector2 lastMousePosition;
        private Vector2 startPosition;

        private void Update()
        {
        }
    }
}
