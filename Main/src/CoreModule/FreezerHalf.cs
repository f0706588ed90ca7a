/*
 * Replaces the pull-in with a hop out of the freezer. The entering player is teleported to
 * vacuumAnchor and shown after 0.15 seconds. It then slides for 0.55 seconds back to where it
 * entered, after which the pool's initial players are turned off. This routine raises
 * PlayerReplaced and updates the level slider itself. It leaves PlayerCanKnockOthers and
 * IsInvulnerable as they were.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    public class FreezerHalf : Freezer
    {
        /// <summary>
        /// Point the player is teleported to and then slides away from.
        /// </summary>
        [SerializeField] protected Transform vacuumAnchor;

        protected override IEnumerator VacuumObjectRoutine(GameObject target)
        {
            GameEvents.PlayerReplaced?.Invoke();

            var playerController = target.GetComponent<PlayerController>();
            playerController.SetSafeZone(100f);
            playerController.IsOnForcedStage = true;
            playerController.Replace = true;

            PlayerPool.Instance.ActivateInitialPlayer();
            LevelSlider.Instance.UpdateSliderPlayerReplaced(target.gameObject);

            target.layer = 16;

            var initialPlayers = PlayerPool.Instance.InitialPlayers;
            for (int i = 0; i < initialPlayers.Count; i++)
                initialPlayers[i].gameObject.layer = 13;

            // One frame passes after the layer changes before the player is reactivated and moved.
            yield return null;

            playerController.gameObject.SetActive(true);
            playerController.BodyContent.SetActive(false);
            // The entry position is read before the teleport so that the slide can return there.
            var ownPosition = target.transform.position;
            playerController.SetPositionInstant(vacuumAnchor.position);
            playerController.transform.rotation = Quaternion.identity;
            
            yield return new WaitForSeconds(0.15f);

            playerController.BodyContent.SetActive(true);

            var animationDuration = 0.55f;
            var timer = 0f;

            while (timer < 1f)
            {
                // The timer counts fractions of the 0.55 second run. Lerp clamps, so the last
                // frame lands exactly on ownPosition even when the timer passes 1.
                timer += Time.deltaTime / animationDuration;

                playerController.transform.position
                    = Vector3.Lerp(vacuumAnchor.position,
                                   ownPosition,
                                   timer);

                yield return null;
            }

            for (int i = 0; i < initialPlayers.Count; i++)
                initialPlayers[i].gameObject.SetActive(false);

            playerController.SetInvulnerability(1f);
            playerController.SetSafeZone(0f);
            playerController.IsOnForcedStage = false;
            playerController.Replace = false;
        }
    }
}
