/*
 * Plays the freeze effect for a popsicle. Each freeze restarts two coroutines that run side by
 * side. One flashes the stick's base colour through a property block, and the other waits one
 * second and then wobbles the object around its local Y axis.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleFreezeVFX : PopsicleHook
    {
        /// <summary>
        /// The colour the stick flashes, set on the prefab.
        /// </summary>
        [SerializeField] private Color freezeColor;

        protected override void OnFreezed()
        {
            // This stops both routines left over from a previous freeze, so a repeated freeze
            // starts the flashing again from its first step.
            StopAllCoroutines();
            StartCoroutine(FreezeRoutine());
            StartCoroutine(FreezeDanceRoutine());
        }

        private IEnumerator FreezeDanceRoutine()
        {
            yield return new WaitForSeconds(1f);
            transform
                .DOLocalRotate(new Vector3(0, -15f, 0), 0.1f)
                .SetEase(Ease.OutQuart)
                .SetLoops(2, LoopType.Yoyo);
            yield return new WaitForSeconds(0.15f);
            
            transform
                .DOLocalRotate(new Vector3(0, 15f, 0), 0.15f)
                .SetEase(Ease.OutQuart)
                .SetLoops(2, LoopType.Yoyo);
        }

        private IEnumerator FreezeRoutine()
        {
            // The property block overrides the colour for this renderer only. Reading the current
            // block first keeps any other overrides it already holds.
            MaterialPropertyBlock propertyBlock = new MaterialPropertyBlock();
            popsicleComponents.PopsicleStick.GetComponent<MeshRenderer>().GetPropertyBlock(propertyBlock);
            // Reads the colour from the stick's material, which the flashes leave as it is. This is
            // the value that odd steps restore.
            Color originalColor = popsicleComponents.PopsicleStick.GetComponent<MeshRenderer>().material.GetColor("_BaseColor");
            for (int i = 0; i < 4; i++)
            {
                yield return new WaitForSeconds(0.4f);

                // Steps come every 0.4 seconds. Step 0 flashes the freeze colour at 0.4s, step 1
                // restores at 0.8s, step 2 flashes at 1.2s, and step 3 restores at 1.6s, so the
                // loop ends on the original colour.
                if (i % 2 == 0)
                {
                    propertyBlock.SetColor("_BaseColor", freezeColor);
                    popsicleComponents.PopsicleStick.GetComponent<MeshRenderer>().SetPropertyBlock(propertyBlock);
                    continue;
                }

                propertyBlock.SetColor("_BaseColor", originalColor);
                popsicleComponents.PopsicleStick.GetComponent<MeshRenderer>().SetPropertyBlock(propertyBlock);
            }
        }
    }
}
