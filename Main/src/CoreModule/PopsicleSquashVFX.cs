/*
 * Plays the squash burst and records the popsicle's mesh and content positions at that moment. A
 * later revive eases both back to those positions over about 0.1 s. OnSquashed has to run before
 * OnRevived, or the revive heads toward the fields' default of zero.
 */
using System.Collections;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleSquashVFX : PopsicleHook
    {
        private MeshRenderer m_PopsicleMeshRenderer;
        private float m_ContentPositionFrom;
        private float m_MeshPositionFrom;

        protected override void OnSquashed()
        {
            m_ContentPositionFrom = popsicle.ContentPosition;
            m_MeshPositionFrom = popsicle.MeshPosition;
            // Scaling the orange by 10 lifts its channels past 1, which makes an HDR colour for
            // the burst.
            VFXManager.Spawn(VFXManager.VFXType.SQUASH, PopsicleVFXUpdater.Instance.vfxTransform.position, Quaternion.identity, color: new Color(1f, 0.3607843f, 0.1921569f, 1f) * 10);
        }

        protected override void OnRevived()
        {
            StartCoroutine(ReviveRoutine());
        }

        /// <summary>
        /// The target positions are those captured when the popsicle was squashed, so the revive
        /// brings it back to its shape from before.
        /// </summary>
        private IEnumerator ReviveRoutine()
        {
            m_PopsicleMeshRenderer = popsicle.GetVFXComponentBase(PopsicleVFXComponentType.MESH_RENDERER) as MeshRenderer;
            
            const float revivingTime = 0.1f;
            var startTime = Time.time;

            while (true)
            {
                var finished = Time.time - startTime >= revivingTime;
                // The gap is measured again each frame, and each step moves a dt/0.1 share of it.
                // With a 0.02 s frame step, that is a fifth of the remaining gap.
                var meshPositionDeltaGoal = m_MeshPositionFrom - popsicle.MeshPosition;
                var contentPositionDeltaGoal = m_ContentPositionFrom - popsicle.ContentPosition;
                
                var meshPositionDeltaAmount = PopsicleVFXUpdater.Instance.vfxDeltaTime * meshPositionDeltaGoal / revivingTime;
                var contentPositionDeltaAmount = PopsicleVFXUpdater.Instance.vfxDeltaTime * contentPositionDeltaGoal / revivingTime;
                
                popsicle.AddMeshPositionOffset(meshPositionDeltaAmount);
                popsicle.AddContentPositionOffset(contentPositionDeltaAmount);

                // The check comes after the move, so the frame that crosses 0.1 s still moves.
                if (finished)
                    break;
                
                yield return null;
            }
        }
    }
}
