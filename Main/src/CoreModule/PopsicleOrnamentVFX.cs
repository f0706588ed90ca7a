/*
 * Plays the insertion effect for an ornament. After a short pause it spawns an ornament VFX tinted
 * from the stick's colours and bumps the ornament up 0.0065 for 0.025 s. It then shrinks the
 * ornament away and reports the insert-ornament task.
 */
using System.Collections;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleOrnamentVFX : PopsicleHook
    {
        protected override void OnOrnamentInserted(Ornament ornament)
        {
            StartCoroutine(InsertOrnamentRoutine(ornament.Transform));
        }

        private IEnumerator InsertOrnamentRoutine(Transform ornament)
        {
            var originalPosition = ornament.localPosition;
            yield return new WaitForSeconds(0.05f);
            VFXManager.Spawn(VFXManager.VFXType.ORNAMENT, ornament.position, Quaternion.identity, color: GetVFXColor());
            ornament.localPosition = originalPosition + new Vector3(0f, 0.0065f, 0f);
            yield return new WaitForSeconds(0.025f);
            ornament.localPosition = originalPosition;
            yield return new WaitForSeconds(0.025f);

            // The shrink rate is set once from the current frame step at 20 units of scale per
            // second, so a scale of 1 takes about 0.05 s.
            var delta = 1 / 0.05f * PopsicleVFXUpdater.Instance.vfxDeltaTime;
            while (true)
            {
                var nextScale = ornament.localScale.x - delta;
                // The loop stops before a step would go negative, so the ornament keeps the last
                // non-negative scale it reached.
                if (nextScale < 0)
                    break;
                ornament.localScale = new Vector3(nextScale, nextScale, nextScale);
                yield return null;
            }
            
            GameTaskTracker.Instance.TaskFinished(GameTask.VFX_POPSICLE_INSERT_ORNAMENT);
        }

        private Color GetVFXColor()
        {
            var colors = popsicle.Colors;
            // The colours are searched from the last entry back, so the latest primary or
            // secondary entry wins. If neither is present, the primary colour is used.
            for (var i = colors.Count - 1; i >= 0; i--)
            {
                switch (colors[i])
                {
                    case Popsicle.MaterialColorType.PRIMARY:
                        return popsicle.Stick.PrimaryColor;
                    case Popsicle.MaterialColorType.SECONDARY:
                        return popsicle.Stick.SecondaryColor;
                }
            }

            return popsicle.Stick.PrimaryColor;
        }
    }
}
