/*
 * Drives InputProcessor from the first finger only: the touch's start sets touchValid, each valid
 * frame registers its delta and its offset from the start, and lifting or losing the finger ends
 * it before ProcessInput publishes the frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Main.InputModule
{
    [DefaultExecutionOrder(-30)]
    public class MobileInputProcessor : InputProcessor
    {
        private Vector2 touchStartPosition;

        /// <summary>
        /// A touch that begins off the menus is reported as a screen touch and then tracked until it lifts.
        /// </summary>
        private void LateUpdate()
        {
            if (GetMasterTouch(out Touch touch))
            {
                if (touch.phase == TouchPhase.Began)
                {
                    touchStartPosition = touch.position;
                    touchValid = !IsPointerOverUIObject(touch.position);
                    if (touchValid) ScreenTouch?.Invoke(touch.position);
                    // A raycast into the scene; a hit on anything under a GoldLevelTV fires
                    // GoldLevelTVTouched as well as ScreenTouch.
                    if (touchValid && Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out RaycastHit hit) && hit.collider.GetComponentInParent<CoreModule.GoldLevelTV>() != null) GoldLevelTVTouched?.Invoke();
                }
                if (touchValid) RegisterInput(touch.deltaPosition, touch.position - touchStartPosition);
                // The lifting frame's input is registered, but ProcessInput then clears it because
                // touchValid is false.
                if (touch.phase == TouchPhase.Ended) touchValid = false;
            }
            else
            {
                touchValid = false;
            }
            ProcessInput();
        }

        private bool GetMasterTouch(out Touch touch)
        {
            touch = Input.touchCount > 0 ? Input.GetTouch(0) : default;
            return Input.touchCount > 0;
        }
    }
}
