/*
 * Opens a covered lift when a TriggerButton on its channel fires, and raises a power-up dispenser
 * into play. UnpackFlexData sets the channel and passes the power-up on to the dispenser. The
 * button handler then starts a timed sequence: after 1 s the doors slide apart, after 2 s more the
 * platform rises for 3 s. Only when that tween completes does the dispenser begin animating, about
 * 6 s after the press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using MoreMountains.NiceVibrations;

namespace Main.CoreModule
{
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
        public override              List<int>                  PackFlexData()                           { return new List<int> { channel, powerUp }; }       
        /// <summary>
        /// The channel it opens on and the power-up its dispenser holds.
        /// </summary>
        public override              void                       UnpackFlexData(List<int>          flexData)
        {
            // Expects two values, channel then power-up, in the order PackFlexData writes them.
            channel = flexData[0];
            powerUp = flexData[1];
            channelTextMesh.text = channel.ToString();
            powerUpDispenser.UnpackFlexData(new List<int> { powerUp });
        }
        /// <summary>
        /// The dispenser waits below, idle, until the button opens the platform.
        /// </summary>
        private void Awake()
        {
            powerUpDispenser.Animate(false);
        }
        private void OnEnable()
        {
            TriggerButton.Triggered += OnTriggerButtonTriggered;
        }

        private void OnDisable()
        {
            TriggerButton.Triggered -= OnTriggerButtonTriggered;
        }

        /// <summary>
        /// The platform opens once, on its own channel.
        /// </summary>
        private void OnTriggerButtonTriggered(int channel)
        {
            if (this.channel != channel || isTriggered)
                return;

            // Set before the coroutine starts, so a second press during the 6 s sequence is
            // ignored.
            isTriggered = true;

            StartCoroutine(AnimateInRoutine());
        }

        private IEnumerator AnimateInRoutine()
        {
            yield return new WaitForSeconds(1.0f);

            // Each door moves 4 units along z over 2 s, the left one back and the right one
            // forward, and the next wait matches those 2 s.
            leftDoor.DOMoveZ(leftDoor.position.z - 4, 2f);
            rightDoor.DOMoveZ(rightDoor.position.z + 4, 2f);

            yield return new WaitForSeconds(2.0f);

            // Snaps the platform to y -3.25 so the 3 s rise always starts from the same height.
            liftPlatform.position = new Vector3(liftPlatform.position.x, -3.25f, liftPlatform.position.z);

            // Rises 1.75 units, from -3.25 to -1.5.
            liftPlatform.DOMove(new Vector3(liftPlatform.position.x, -1.5f, liftPlatform.position.z), 3)
            .OnComplete(() =>
            {
                powerUpDispenser.Animate(true);
            });
        }
    }
}
