/*
 * Animates a popsicle melting down and, on revive, rising back. MeltRoutine records the mesh and
 * content positions and eases both for 0.1 s toward 0.15 below those values. It then sinks them
 * 0.0001 each frame and appends a tiny juice drop each frame, until both reach fixed end
 * positions. ReviveRoutine moves both back toward the recorded positions, so it depends on a melt
 * having started first.
 */
using System.Collections;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleMeltVFX : PopsicleHook
    {
        private MeshRenderer m_PopsicleMeshRenderer;
        /// <summary>
        /// These are the positions at the start of the melt, and ReviveRoutine aims for them.
        /// </summary>
        private float m_MeshPositionFrom;
        private float m_ContentPositionFrom;

        protected override void OnMelted()
        {
            StartCoroutine(MeltRoutine());
        }

        /// <summary>
        /// A revive ends the melt before it brings the popsicle back up.
        /// </summary>
        protected override void OnRevived()
        {
            StopAllCoroutines();
            StartCoroutine(ReviveRoutine());
        }
        
        private IEnumerator MeltRoutine()
        {
            m_PopsicleMeshRenderer = popsicle.GetVFXComponentBase(PopsicleVFXComponentType.MESH_RENDERER) as MeshRenderer;
            m_MeshPositionFrom = popsicle.MeshPosition;
            m_ContentPositionFrom = popsicle.ContentPosition;
            
            const float fallingTime = 0.1f;
            var startTime = Time.time;

            while (true)
            {
                var finished = Time.time - startTime >= fallingTime;
                // The goal is measured again each frame, so each step covers a dt/0.1 share of the
                // distance left to 0.15 below the start. With a 0.02 s step, that is a fifth of
                // what remains.
                var meshPositionDeltaGoal = m_MeshPositionFrom - (popsicle.MeshPosition + 0.15f);
                var contentPositionDeltaGoal = m_ContentPositionFrom - (popsicle.ContentPosition + 0.15f);
                var meshPositionDeltaAmount = PopsicleVFXUpdater.Instance.vfxDeltaTime * meshPositionDeltaGoal / fallingTime;
                var contentPositionDeltaAmount = PopsicleVFXUpdater.Instance.vfxDeltaTime * contentPositionDeltaGoal / fallingTime;
                popsicle.AddMeshPositionOffset(meshPositionDeltaAmount);
                popsicle.AddContentPositionOffset(contentPositionDeltaAmount);
                // The check comes after the move, so the frame that passes 0.1 s still applies its
                // step.
                if (finished)
                    break;
                yield return null;
            }

            while (true)
            {
                // Sinking a fixed 0.0001 per frame ties the length of the melt to the frame count,
                // not to time.
                popsicle.AddMeshPositionOffset(-0.0001f);
                popsicle.AddContentPositionOffset(-0.0001f);
                
                var juiceDrops = popsicle.JuiceLevel;
                juiceDrops.Add(0.0001f);

                // Once the list holds more than 3000 entries, each frame removes the oldest as it
                // adds one.
                if (juiceDrops.Count > 3000)
                    juiceDrops.RemoveAt(0);

                popsicle.JuiceLevel = juiceDrops;
                
                // The loop exits once both positions have sunk to these end positions.
                if (popsicle.MeshPosition <= 0.46569222f && popsicle.ContentPosition <= -0.14691222f)
                    break;
                
                yield return null;
            }
        }
        
        private IEnumerator ReviveRoutine()
        {
            const float revivingTime = 0.1f;
            var startTime = Time.time;

            while (true)
            {
                var finished = Time.time - startTime >= revivingTime;
                // This is the same proportional step as the fall, aimed at the recorded start
                // positions, so each frame closes a dt/0.1 share of the remaining gap.
                var meshPositionDeltaGoal = m_MeshPositionFrom - popsicle.MeshPosition;
                var contentPositionDeltaGoal = m_ContentPositionFrom - popsicle.ContentPosition;
                
                var meshPositionDeltaAmount = PopsicleVFXUpdater.Instance.vfxDeltaTime * meshPositionDeltaGoal / revivingTime;
                var contentPositionDeltaAmount = PopsicleVFXUpdater.Instance.vfxDeltaTime * contentPositionDeltaGoal / revivingTime;
                
                popsicle.AddMeshPositionOffset(meshPositionDeltaAmount);
                popsicle.AddContentPositionOffset(contentPositionDeltaAmount);
                
                if (finished)
                    break;
                
                yield return null;
            }
        }
    }
}
