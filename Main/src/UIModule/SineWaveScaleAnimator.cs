/*
 * Pulses local scale between minScale and maxScale on a sine.
 */
using UnityEngine;

namespace Main.UIModule
{
    public class SineWaveScaleAnimator : MonoBehaviour
    {
        [SerializeField] private float speed;
        [SerializeField] private Vector3 minScale;
        [SerializeField] private Vector3 maxScale;

        private float birthTimeStamp;

        private void OnEnable()
        {
            birthTimeStamp = Time.unscaledTime;
        }

        void Update()
        {
            // The phase restarts at the midpoint on each enable; the period is 2π × speed / 1000
            // seconds, so speed 1000 gives about 6.3 s.
            float s = (Mathf.Sin((Time.unscaledTime - birthTimeStamp) * 1000.0f / speed) + 1.0f) * 0.5f;

            transform.localScale = Vector3.Lerp(minScale, maxScale, s);
        }
    }
}
