/*
 * Sweeps a shine across an image on a repeating cycle. It drives the _ShineLocation float of a
 * per-component copy of the image's material from 0 to 1 over animationDuration, then waits
 * animationDelay before the next sweep.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
    public class ImageShineAnimator : MonoBehaviour
    {
        [SerializeField]
        private Image image;

        [SerializeField]
        private float animationDuration = 1f;
        [SerializeField]
        private float animationDelay = 3f;
        private float shineTimeStamp;
        private bool isShining;
        private Material material;

        public void StartShine()
        {
            isShining = true;
            shineTimeStamp = Time.time;

            if (material == null)
            {
                SetMat();
            }

            material.SetFloat("_ShineLocation", 0);
        }

        public void StopShine()
        {
            isShining = false;
            material.SetFloat("_ShineLocation", 0);
        }

        private void Awake()
        {
            SetMat();
        }

        private void OnDestroy()
        {
            // The copy is this component's own, so it goes with it.
            Destroy(material);
        }

        /// <summary>
        /// Copying the material keeps the shine on this image only; other images sharing the
        /// original material are left unchanged.
        /// </summary>
        private void SetMat()
        {
            material = new Material(image.material);
            image.material = material;
        }

        private void Update()
        {
            if (isShining)
            {
                var animationCompletion = (Time.time - shineTimeStamp) / animationDuration;
                material.SetFloat("_ShineLocation", animationCompletion);

                if (animationCompletion >= 1f)
                {
                    StopShine();
                }
            }
            else
            {
                // The timestamp still holds the last start, so the next sweep begins
                // animationDelay after the previous one ended. With a 1 s duration and a 3 s
                // delay, sweeps start at 4, 8 and 12 s of game time; a component created after 4 s
                // sweeps on its first Update.
                if (Time.time - shineTimeStamp >= animationDelay + animationDuration)
                {
                    StartShine();
                }
            }
        }
    }
}
