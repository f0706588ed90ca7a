/*
 * Ends the level when the player enters the flame trigger, first playing fire sound and effects at
 * the player's position. A revival can disable it for good. On the flamethrower tutorial level it
 * registers itself as the tutorial target while enabled.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class Flamethrower : Entity
    {
        [SerializeField] private GameObject flamethrowersContent;
        /// <summary>
        /// Once a revival sets this, nothing in this class clears it, so the flamethrower stays
        /// harmless from then on.
        /// </summary>
        protected bool isDisabled;

        private void OnEnable()
        {
            if (SceneDatabase.ActiveLevel != null)
            {
                if (LevelDatabase.GetCurrentLevelID() == ProgressData.FlamethrowerTutorialLevel) SceneDatabase.ActiveLevel.SetTutorial(this, 1f);
            }

            Player.RevivalBegin += OnRevivalBegin;
        }

        private void OnDisable()
        {
            if (SceneDatabase.ActiveLevel != null)
            {
                if (LevelDatabase.GetCurrentLevelID() == ProgressData.FlamethrowerTutorialLevel) SceneDatabase.ActiveLevel.SetTutorial(this);
            }

            Player.RevivalBegin -= OnRevivalBegin;
        }

        /// <summary>
        /// A revival switches off the flamethrowers inside its safe zone.
        /// </summary>
        private void OnRevivalBegin(float revivalSafeZone)
        {
            // Example: a flamethrower at z 50 with the player at 42 and a safe zone of 10 is 8
            // away, so it is switched off. The |= keeps any earlier disablement.
            isDisabled |= Mathf.Abs(transform.position.z - Player.Instance.Z) < revivalSafeZone;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (isDisabled) return;
            const int layerPlayer = 13;
            if(other.gameObject.layer == layerPlayer)
            {
                var player = Player.Instance;
                var position = player.transform.position;
                // Sound and effects are emitted before the failure is reported and the level
                // reloads.
                Emitter.EmitAudio("flamethrower", position);
                Emitter.EmitVFX("fire", position);
                Emitter.EmitVFX("burn", position);
                Main.Logic.DataModule.RateManager.Instance.PlayerFailedByPlayerError("firethrewer");
                AppController.LoadLevel();
            }
        }

        private void OnTriggerStay(Collider other)
        {
            if (isDisabled) return;
            const int layerPlayer = 13;
            if(other.gameObject.layer == layerPlayer)
            {
                // Plays the burning sound on each physics step that the player stays inside,
                // unless disabled.
                Emitter.EmitAudio("burning", Player.Instance.transform.position);
            }
        }
    }
}
