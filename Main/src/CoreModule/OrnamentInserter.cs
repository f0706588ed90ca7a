/*
 * Hands one ornament to each passing popsicle from a limited supply. UnpackFlexData picks the
 * ornament data by index, dresses every supply mesh with it and builds the Ornament from the first
 * one, so it must run before any popsicle arrives. When a Popsicle without an ornament enters the
 * trigger and pieces remain, the hammer strikes, the popsicle gets that same Ornament object, and
 * a sound and a haptic play. Once there have been as many hits as there are supply meshes, further
 * popsicles pass untouched.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.NiceVibrations;
using UnityEngine;

namespace Main.CoreModule
{
    public class OrnamentInserter : Entity
    {
        [SerializeField] private Transform                rotator;
        [SerializeField] private Transform                hammer;
        [SerializeField] private List<MeshFilter>         ornamentsMFs;
        [SerializeField] private List<MeshRenderer>       ornamentsMRs;
        /// <summary>
        /// From the level's flex data; the first piece of the supply is the one the hammer knocks in.
        /// </summary>
        private                  Ornament                 ornament;
        private                  int                      distributedOrnamentsCount;
        private                  HashSet<Popsicle>        triggeredPopsicles;
        private                  int                      ornamentIndex;
        public override          List<int>                PackFlexData()                              { return new List<int> { ornamentIndex }; }
        /// <summary>
        /// The supply shows the level's ornament.
        /// </summary>
        public override          void                     UnpackFlexData(List<int>          flexData)
        {
            ornamentIndex = flexData[0];
            // The index must lie within OrnamentData.All.
            OrnamentData data = OrnamentData.All[ornamentIndex];
            ornamentsMFs.ForEach(meshFilter => meshFilter.mesh = data.Mesh);
            ornamentsMRs.ForEach(meshRenderer => meshRenderer.sharedMaterial = data.Material);
            ornament = new Ornament(ornamentsMFs[0].transform);
        }
        private void Awake()
        {
            triggeredPopsicles = new();
        }        
        private void Update()
        {
            if (GameManager.Instance.IsGameFinished || GameManager.Instance.IsPlayersDead)
            {
                return;
            }

            // Turns 180 degrees a second about y, one full turn every 2 s. Unlike the hit logic,
            // it stops when the game ends or the players die.
            rotator.Rotate(new Vector3(0, 180, 0 ) * Time.deltaTime);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.TryGetComponent(out Popsicle popsicle))
            {
                if (popsicle.Ornament != null)
                    return;
                    
                if (distributedOrnamentsCount >= ornamentsMFs.Count)
                    return;
                
                StartCoroutine(AnimateHammerRoutine());

                popsicle.AddOrnament(ornament);

                AudioModule.AudioPlayer.Instance.PlayClipDelayed(0f, AudioModule.AudioManager.Instance.GetSFX(SFXType.Attach_Ornament_Hammer));

                MMVibrationManager.Haptic(HapticTypes.MediumImpact);   

                // Counted after the hit, so with three supply meshes the fourth popsicle is turned
                // away by the check above.
                distributedOrnamentsCount++;
            }
        }

        private IEnumerator AnimateHammerRoutine()
        {
            float animationTime = 0.5f;

            float elapsedTime = 0f;

            // Two phases of 0.5 s each: down to local y -0.75, then back to 0. Time advances after
            // the yield, so each phase sets t = 0 on its first frame; with 0.2 s frames the down
            // phase sets t to 0, 0.4 and 0.8.
            while (elapsedTime <= animationTime)
            {
                hammer.localPosition = Vector3.Lerp(new Vector3(0, 0f, 0f), new Vector3(0, -0.75f, 0f), elapsedTime / animationTime);

                yield return null;

                elapsedTime += Time.deltaTime;
            }

            elapsedTime = 0f;

            while (elapsedTime <= animationTime)
            {
                hammer.localPosition = Vector3.Lerp(new Vector3(0, -0.75f, 0f), new Vector3(0, 0f, 0f), elapsedTime / animationTime);

                yield return null;

                elapsedTime += Time.deltaTime;
            }
        }
    }
}
