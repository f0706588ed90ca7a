/*
 * Fills cups that enter its trigger with juice of its colorID, snapping each cup under the juice
 * mesh and playing the matching particle system. On the juice tutorial level the fill is also
 * animated with DOTween: the valve spins and rises while the cup's matching filler grows and then
 * punches. The valve also turns continuously in Update.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Main.Gameplay.VisualSystem;
using UnityEngine;

namespace Main.CoreModule
{
    public class JuiceDispenser : Entity
    {
        [SerializeField] private MeshRenderer juiceMeshRenderer;
        [SerializeField] private Transform valveTransform;
        /// <summary>
        /// Indexes particles and picks the cup filler with the same ColorID, so it must be a valid
        /// index into particles.
        /// </summary>
        [SerializeField] private int colorID;
        [SerializeField] private ParticleSystem[] particles;
    
        public override List<int> PackFlexData() => new List<int>() { colorID, };
        public override void UnpackFlexData(List<int> flexData) => colorID = flexData[0];
    
        private void OnTriggerEnter(Collider other)
        {
            var cup = other.gameObject.GetComponent<Cup>();

            if (LevelDatabase.GetCurrentLevelID() == ProgressData.JuiceTutorialLevel)
            {
                if (cup != null)
                {
                    cup.SetJuice(this);
                    other.transform.position = juiceMeshRenderer.transform.position;

                    particles[colorID].Play();

                    // 3600 degrees over 3 seconds is ten full turns about local z, while the valve
                    // rises 0.25 units.
                    valveTransform.DORotate(new Vector3(0f, 0f, 3600f), 3f, RotateMode.LocalAxisAdd);
                    valveTransform.DOLocalMove(new Vector3(0f, 0.25f, 0f), 3f).SetEase(Ease.Linear);

                    // First throws if no filler carries this colorID.
                    var fill = cup.Fill.First(filler => filler.GetComponent<Filler>().ColorID == colorID);

                    // Adds one unit to each axis of the scale over the same 3 seconds.
                    fill.DOBlendableScaleBy(new Vector3(1f, 1f, 1f), 3f)
                    .SetEase(Ease.Linear)
                    .OnComplete(() => fill.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.5f, 3, 0.1f));
                }

                return;
            }

            if (other.gameObject.layer == 13 && LevelManager.Level == 1)
            {
                ModeSelectDisplay.Instance.ChooseMode(GameplayMode.Explorer);
                GameModel.Instance.Currency.Value += 1000;
                return;
            }

            if (cup != null)
            {
                cup.SetJuice(this);
                other.transform.position = juiceMeshRenderer.transform.position;

                particles[colorID].Play();
            }
        }

        private void Update()
        {
            // Turns the valve 75 degrees per second about its local y on every frame, whether or
            // not a cup is present.
            valveTransform.localRotation *= Quaternion.Euler(0, 75f * Time.deltaTime, 0);
        }
    
    }
}
