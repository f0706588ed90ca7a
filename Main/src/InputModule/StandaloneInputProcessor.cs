/*
 * Feeds InputProcessor from the left mouse button in Update: a press off the UI starts a touch,
 * each held frame registers movement since the last frame and since the press, and releasing ends
 * it.
 */
using Main.InputModule;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Main.InputModule
{
    [DefaultExecutionOrder(-30)]
    public class StandaloneInputProcessor : InputProcessor
    {
        private Vector2 lastMousePosition;
        private Vector2 startPosition;

        /// <summary>
        /// The left mouse button does what a finger does on mobile.
        /// </summary>
        private void Update()
        {
            Vector2 mousePosition = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                startPosition = lastMousePosition = mousePosition;
                touchValid = !IsPointerOverUIObject(mousePosition);
                if (touchValid) ScreenTouch?.Invoke(mousePosition);
                if (touchValid && Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out RaycastHit hit) && hit.collider.GetComponentInParent<CoreModule.GoldLevelTV>() != null) GoldLevelTVTouched?.Invoke();
            }
            if (Input.GetMouseButton(0) && touchValid)
            {
                // On the press frame both deltas are zero, since the start and last positions were
                // just set to this position.
                RegisterInput(mousePosition - lastMousePosition, mousePosition - startPosition);
                lastMousePosition = mousePosition;
            }
            else
            {
                // Also reached on release, so the next ProcessInput clears the averaged history.
                touchValid = false;
            }
            ProcessInput();
        }
    }
}
