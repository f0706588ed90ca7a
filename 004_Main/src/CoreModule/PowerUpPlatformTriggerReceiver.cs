using System.Collections;
using System.Collections.Generic;
using DamageNumbersPro;
using UnityEngine;
using TMPro;
using DG.Tweening;
using MoreMountains.NiceVibrations;

namespace Main.CoreModule
{
    /// <summary>
    /// On a button press with the same channel, opens the doors, then raises the lift with the
    /// dispenser.
    /// </summary>
    public class PowerUpPlatformTriggerReceiver : Entity
    {
        [SerializeField] private Transform                      liftPlatform;
        [SerializeField] private TextMeshPro                    channelTextMesh;
        [SerializeField] private PowerUpDispenser               powerUpDispenser;
        [SerializeField] private Transform                      leftDoor;
        [SerializeField] private Transform                      rightDoor;
        
        private                  int                            channel;
        private                  int                            powerUp;

        private bool isTriggered;
        public override              List<int>                  PackFlexData()                           { return null; }       
        public override              void                       UnpackFlexData(List<int>          flexData) { }
        private void Awake()
        {
        }
        private void OnEnable()
        {
            TriggerButton.TriggerButtonTriggered += OnTriggerButtonTriggered;
        }

        private void OnDisable()
        {
            TriggerButton.TriggerButtonTriggered -= OnTriggerButtonTriggered;
        }

        private void OnTriggerButtonTriggered(int channel)
        {
            if (this.channel != channel)
                return;

            StartCoroutine(AnimateInRoutine());
        }

        private IEnumerator AnimateInRoutine()
        {
            // Waits 1 s, opens the doors over 2 s, then waits for them to finish before the lift
            // moves.
            yield return new WaitForSeconds(1.0f);

            // Relative to the current position, so each further trigger opens the doors another 4
            // units.
            leftDoor.DOMoveZ(leftDoor.position.z - 4, 2f);
            rightDoor.DOMoveZ(rightDoor.position.z + 4, 2f);

            yield return new WaitForSeconds(2.0f);

            // Snaps the platform almost at once to y -3.25 so the 3 s rise always starts from the
            // same height.
            liftPlatform.DOMoveY(-3.25f, 0.025f);

            // The target uses x and z read before the snap tween runs, so these must not change
            // during it.
            liftPlatform.DOMove(new Vector3(liftPlatform.position.x, -1.5f, liftPlatform.position.z), 3)
            .OnComplete(() =>
            {
                powerUpDispenser.Animate(true);
            });
        }
    }
}
