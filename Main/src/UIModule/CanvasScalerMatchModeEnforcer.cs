/*
 * Forces the sibling CanvasScaler to match height fully (matchWidthOrHeight of 1) on Awake, in
 * edit mode as well, overriding the inspector value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasScaler))]
    public class CanvasScalerMatchModeEnforcer : MonoBehaviour
    {
        private void Awake()
        {
            var canvasScaler = GetComponent<CanvasScaler>();
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = 1f;
            }
        }
    }
}
