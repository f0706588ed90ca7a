/*
 * Pulses a CanvasGroup's alpha between 0 and 1.
 */
using UnityEngine;

namespace Main.UIModule
{
    public class SineWaveAlphaAnimator : MonoBehaviour
    {
        [SerializeField] private CanvasGroup canvasGroup = null;
        [SerializeField] private float speed = 1.0f;

        void Update()
        {
            // Unscaled time keeps it pulsing while paused; one cycle lasts 2π × speed seconds.
            canvasGroup.alpha = (Mathf.Sin(Time.unscaledTime / speed) + 1.0f) * 0.5f;
        }
    }
}
