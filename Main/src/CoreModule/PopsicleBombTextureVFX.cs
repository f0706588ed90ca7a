/*
 * Wobbles the object around its local Y axis each time a bomb texture is added to its popsicle.
 * The routine resets the rotation, swings to -15 degrees and back over 0.2 seconds, and starts a
 * +15 degree swing 0.15 seconds in.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleBombTextureVFX : PopsicleHook
    {
        protected override void OnBombTextureAdded(Texture2D texture)
        {
            // Stopping the running routine first makes a second texture restart the wobble rather
            // than run two at once.
            StopAllCoroutines();
            StartCoroutine(AnimateRoutine());
        }

        private IEnumerator AnimateRoutine()
        {
            // The interrupted wobble's tweens stop too, or they would go on turning the popsicle.
            transform.DOKill();
            transform.localEulerAngles = Vector3.zero;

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
    }
}
