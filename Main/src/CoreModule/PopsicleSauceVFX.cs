/*
 * Plays a sauce effect at the VFX updater's position: a bright white drop at once, then a drip 0.2
 * s later.
 */
using System.Collections;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleSauceVFX : PopsicleHook
    {
        private MeshRenderer m_PopsicleMeshRenderer;
        
        protected override void OnSauceAdded()
        {
            StartCoroutine(SauceDripRoutine());
        }

        private IEnumerator SauceDripRoutine()
        {
            // Multiplying white by 10 pushes each channel above 1, which makes an HDR colour.
            VFXManager.Spawn(VFXManager.VFXType.SAUCE_DROP, PopsicleVFXUpdater.Instance.vfxTransform.position, Quaternion.identity, color: Color.white * 10);
            yield return new WaitForSeconds(0.2f);
            VFXManager.Spawn(VFXManager.VFXType.SAUCE_DRIP, PopsicleVFXUpdater.Instance.vfxTransform.position, Quaternion.identity);
        }
    }
}
