/*
 * Pulls players into the freezer and releases the replacement player with a springy scale-in.
 * Outside Trainer mode, a trigger entry from layer 12 marks the powerup as added, raises
 * PlayerReplaced, updates the level slider and starts VacuumObjectRoutine through VacuumObject.
 * The routine locks the entering player in a forced stage and activates the pool's initial
 * players. It draws each of them into the freezer one after another, with the entering player
 * last. It then re-enables that player with its mesh at zero scale and springs it to full size
 * before restoring its flags. Subclasses replace the routine by overriding it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    public class Freezer : Entity
    {
        /// <summary>
        /// Set on every trigger entry outside Trainer mode, whatever layer the collider is on.
        /// </summary>
        public static Freezer LastFreezerUsed { get; private set; }

        public void VacuumObject(GameObject gameObject)
        {
            Emitter.EmitAudio("freezer", transform.position);
            StartCoroutine(VacuumObjectRoutine(gameObject));
        }

        private void OnTriggerEnter(Collider other)
        {
            // In Trainer mode everything is ignored and LastFreezerUsed is left unchanged.
            if (ModeSelectDisplay.Instance.CurrentMode == GameplayMode.Trainer)
                return;

            LastFreezerUsed = this;
            var gameObject = other.gameObject;
            if (gameObject.layer == 12)
            {
                ResetLevelPowerup.IsPowerupAdded = true;
                GameEvents.PlayerReplaced?.Invoke();
                LevelSlider.Instance.UpdateSliderPlayerReplaced(gameObject);
                VacuumObject(gameObject);
            }
        }

        protected virtual IEnumerator VacuumObjectRoutine(GameObject target)
        {
            var playerController = target.GetComponent<PlayerController>();
            // The safe zone of 100 and the forced stage last until the end of the routine, where
            // both are reset.
            playerController.SetSafeZone(100f);
            playerController.IsOnForcedStage = true;
            playerController.PlayerCanKnockOthers = true;
            playerController.IsInvulnerable = false;
            playerController.Replace = true;

            PlayerPool.Instance.ActivateInitialPlayer();

            target.layer = 16;
            var players = PlayerPool.Instance.InitialPlayers;
            // The entering player moves to layer 16, while every initial player is set to layer
            // 13.
            foreach (var player in players) player.gameObject.layer = 13;

            // Every initial player other than the entering one is pulled first, in list order, and
            // the entering player comes last.
            var order = players.FindAll(player => player != playerController);
            order.Add(playerController);

            var beginningTime = Time.time;
            var duration = 1f;
            var extraTime = 5f;

            foreach (var player in order)
            {
                var momentTimer = 0f;

                while (momentTimer < duration + extraTime)
                {
                    if (!player.isActiveAndEnabled) break;

                    momentTimer += Time.deltaTime;
                    // The cubic ease makes progress pass 1 after one second, so the 6-second cap
                    // (duration + extraTime) is never reached while the player stays active.
                    var progress = Mathf.Pow(momentTimer / duration, 3);

                    // Lerping from the current position by a growing progress covers a larger
                    // share of the remaining distance each frame. Once progress reaches 1, Lerp
                    // clamps and the player sits exactly on the freezer.
                    player.transform.position
                        = Vector3.Lerp(player.transform.position,
                                       transform.position,
                                       progress);

                    foreach (var item in player.ItemsInPosses)
                    {
                        item.transform.position = player.transform.position;
                    }

                    if (progress > 1f) break;

                    yield return null;
                }

                // Each pulled player, the entering one included, is turned off after its pull. A
                // player that was already inactive skips its pull and is still turned off here.
                player.gameObject.SetActive(false);
            }

            var playerMesh = playerController.BodyContent;
            // The mesh starts at zero scale, so the reactivated player is invisible until the
            // spring loop below scales it up.
            playerMesh.transform.localScale = Vector3.zero;

            playerController.gameObject.SetActive(true);

            for (int i = 0; i < playerController.ItemsInPosses.Count; i++)
            {
                playerController.ItemsInPosses[i].SetActive(true);
                playerController.ItemsInPosses[i].transform.position
                    = playerController.transform.position;
            }

            yield return new WaitForSeconds(0.25f);
            // The release event fires after a 0.25 second pause, before the scale spring begins.
            GameEvents.PlayerFreezerReleaseStarted?.Invoke();

            var scale = Vector3.zero;
            var velocity = Vector3.zero;

            var overshoot = 1.15f;
            var epsilon = 0.001f;

            // A damped spring: it passes the target by (overshoot - 1) of the way and settles in about
            // duration; speed is carried from one frame to the next.
            Vector3 SpringInterpolation(Vector3 from,
                                        Vector3 to,
                                        ref Vector3 speed,
                                        float duration,
                                        float overshoot = 1f)
            {
                // With overshoot 1.15 and duration 0.5: log 0.15 ≈ -1.90, dampingRatio ≈ 1.90 /
                // √(9.87 + 3.60) ≈ 0.52, stiffness = (2π / 0.5)² ≈ 158, and damping ≈ 2 × 0.52 ×
                // 12.57 ≈ 13.0. Each call advances one Euler step of Time.deltaTime.
                var logOvershoot = Mathf.Log(overshoot - 1f);
                var dampingRatio = -logOvershoot / Mathf.Sqrt(Mathf.PI * Mathf.PI + logOvershoot * logOvershoot);
                var stiffness = 2 * Mathf.PI / duration * (2 * Mathf.PI / duration);
                var damping = 2 * dampingRatio * Mathf.Sqrt(stiffness);
                var delta = from - to;

                var acceleration = -stiffness * delta - damping * speed;
                speed += acceleration * Time.deltaTime;
                return from + speed * Time.deltaTime;
            }

            // The loop ends once the scale is within 0.001 of one, without checking speed. The
            // final assignment below snaps the scale to exactly one.
            while (Vector3.Distance(scale, Vector3.one) > epsilon)
            {
                scale = SpringInterpolation(scale,
                                            Vector3.one,
                                            ref velocity,
                                            0.5f,
                                            overshoot);

                playerMesh.transform.localScale = scale;

                yield return null;
            }

            // One second of invulnerability follows, and the flags set at the start are cleared.
            playerController.SetInvulnerability(1f);
            playerController.SetSafeZone(0f);
            playerController.IsOnForcedStage = false;
            playerController.Replace = false;
            playerController.PlayerCanKnockOthers = false;
            playerMesh.transform.localScale = Vector3.one;
        }
    }
}
