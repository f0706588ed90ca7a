/*
 * Drives the juice mesh's shader from the popsicle's juice levels, and animates the top level
 * settling after juice is added. Each frame, Update passes the stick span and the popsicle
 * material's colours to the juice material and writes each level into one row of juiceMap, with
 * the level in the red channel. When juice is added, a coroutine waits, tweens the juice amplitude
 * up, nudges the last level step by step, redraws after each step and reports the finished task.
 * Start has to run before Update so that both renderers are set.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleJuiceVFX : PopsicleHook
    {
        private MeshRenderer m_JuiceMeshRenderer;
        private MeshRenderer m_PopsicleMeshRenderer;
        
        /// <summary>
        /// GetMaterialColor fills this each frame from the popsicle's material. UpdateTexture reads
        /// one entry per juice level, so it must hold at least as many colours as there are levels.
        /// </summary>
        private List<Color> m_JuiceColors;
        
        private int m_Resolution;
        
        /// <summary>
        /// Each juice level is written as one pixel in row 0, at an x equal to the level's index.
        /// </summary>
        [SerializeField] private Texture2D juiceMap;

        protected override void OnJuiceAdded()
        {
            StartCoroutine(AddJuiceRoutine());
        }

        private void Start()
        {
            m_JuiceMeshRenderer = GetComponent<MeshRenderer>();
            m_PopsicleMeshRenderer = popsicle.GetVFXComponentBase(PopsicleVFXComponentType.MESH_RENDERER) as MeshRenderer;
        }

        private void Update()
        {
            // The shader gets the juice column's span: it starts at the stick's mesh position and
            // rises by the stick's height.
            m_JuiceMeshRenderer.material.SetVector(Shader.PropertyToID("_FromPosition"), popsicle.StickIn.MeshPosition);
            m_JuiceMeshRenderer.material.SetVector(Shader.PropertyToID("_ToPosition"), popsicle.StickIn.MeshPosition + popsicle.Stick.Height);
            popsicle.GetMaterialColor(m_PopsicleMeshRenderer.material, out m_JuiceColors);
            m_JuiceMeshRenderer.material.SetFloat(Shader.PropertyToID("_JuiceAmp"), 0);
            UpdateTexture(popsicle.JuiceLevel);
        }

        private IEnumerator KickbackRoutine()
        {
            yield return new WaitForSeconds(0.5f);
            yield return BalanceJuicesRoutine();
            GameTaskTracker.Instance.TaskFinished(popsicle.State == PopsicleState.MELTED ? GameTask.VFX_POPSICLE_JUICE_DROP : GameTask.VFX_POPSICLE_JUICE_SURFACE_BALANCE);
        }

        private IEnumerator AddJuiceRoutine()
        {
            yield return new WaitForSeconds(0.75f);
            // The tween runs during the next 0.25 s wait, so balancing starts as the amplitude
            // reaches 1.
            m_JuiceMeshRenderer.material.DOFloat(1f, "_JuiceAmp", 0.25f);
            yield return new WaitForSeconds(0.25f);
            yield return BalanceJuicesRoutine();
            // The task reported depends on the state: a melted popsicle finishes the juice-drop
            // task, and any other state finishes the surface-balance task.
            GameTaskTracker.Instance.TaskFinished(popsicle.State == PopsicleState.MELTED ? GameTask.VFX_POPSICLE_JUICE_DROP : GameTask.VFX_POPSICLE_JUICE_SURFACE_BALANCE);
        }

        private IEnumerator BalanceJuicesRoutine()
        {
            GetJuiceSurfaceAmplitude();
            var targetAmp = 0f;
            // There are at most 30 steps 0.04 s apart. Example: levels 0.9 and 0.3 sum to 0.2 and
            // give steps of -0.1, so the last level moves to 0.2 and then 0.1. The sum is then 0,
            // and the check breaks the loop.
            for (var i = 0; i < 30; i++)
            {
                var step = GetJuiceSurfaceAmplitude();
                targetAmp += step;
                // The loop stops early once the surface is balanced to within the smallest step.
                if (Mathf.Abs(popsicle.JuiceLevel[popsicle.JuiceLevel.Count - 2] - 1 + popsicle.JuiceLevel[popsicle.JuiceLevel.Count - 1]) < 0.001f)
                    break;
                
                var newJuiceLevel = popsicle.JuiceLevel[popsicle.JuiceLevel.Count - 1];
                newJuiceLevel = Mathf.Clamp01(newJuiceLevel + step);
                popsicle.JuiceLevel[popsicle.JuiceLevel.Count - 1] = newJuiceLevel;
                // Redrawing after each step lets the shader show the level moving.
                UpdateTexture(popsicle.JuiceLevel);
                yield return new WaitForSeconds(0.04f);                
            }
        }

        /// <summary>
        /// The surface is balanced when JuiceLevel[n-2] - 1 + JuiceLevel[n-1] is 0. The step
        /// opposes that sum and is clamped to 0.001..0.1 in size. For example, 0.9 and 0.3 give a
        /// sum of 0.2 and a step of -0.1, and 0.9 and 0 a sum of -0.1 and a step of 0.1. The step
        /// is never zero, and the method needs at least two levels.
        /// </summary>
        private float GetJuiceSurfaceAmplitude()
        {
            var yOffset = popsicle.JuiceLevel[popsicle.JuiceLevel.Count - 2] - 1;
            var zOffset = popsicle.JuiceLevel[popsicle.JuiceLevel.Count - 1];
            var total = yOffset + zOffset;
            if (total > 0f)
                return Mathf.Clamp(-total, -0.1f, -0.001f);
                
            return Mathf.Clamp(-total, 0.001f, 0.1f);
        }
        
        private void UpdateTexture(List<float> juiceLevels)
        {
            m_JuiceMeshRenderer.material.SetInteger(Shader.PropertyToID("_JuiceCount"), juiceLevels.Count);
            m_JuiceMeshRenderer.material.SetTexture(Shader.PropertyToID("_JuiceMap"), juiceMap);

            if (juiceLevels.Count == 0)
                return;

            for (int i = 0; i < juiceLevels.Count; i++)
            {
                Color color = m_JuiceColors[i];
                // The level overwrites red, while green, blue and alpha keep the popsicle colour's
                // values.
                color.r = juiceLevels[i];
                juiceMap.SetPixel(i, 0, color);
            }
            
            // Apply uploads the changed pixels, and without it the shader keeps sampling the old
            // ones.
            juiceMap.Apply();
        }
    }
}
