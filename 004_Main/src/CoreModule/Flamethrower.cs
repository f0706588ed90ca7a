using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// On contact with a player, this burns the player and resets the level. It stays harmless once
    /// a revival has begun.
    /// </summary>
    public class Flamethrower : Entity
    {
        [SerializeField] private GameObject flamethrowersContent;
        protected bool isDisabled;

        private void OnEnable()
        {
            if (SceneDatabase.ActiveLevel != null)
            {
                if (LevelDatabase.GetCurrentLevelID() == ProgressData.FlamethrowerTutorialLevel) SceneDatabase.ActiveLevel.SetTutorial(this, 1f);
            }

            GameEvents.PlayerRevivalBegan += OnRevivalBegin;
        }

        private void OnDisable()
        {
            if (SceneDatabase.ActiveLevel != null)
            {
                if (LevelDatabase.GetCurrentLevelID() == ProgressData.FlamethrowerTutorialLevel) SceneDatabase.ActiveLevel.SetTutorial(this);
            }

            GameEvents.PlayerRevivalBegan -= OnRevivalBegin;
        }

        /// <summary>
        /// Stays disabled for the rest of this object's life, because nothing here sets the flag
        /// back.
        /// </summary>
        private void OnRevivalBegin(float revivalSafeZone)
        {
            isDisabled = true;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (isDisabled) return;
            // Layer 13 is the player layer, as also used in Freezer and LeverEmitter.
            const int layerPlayer = 13;
            if(other.gameObject.layer == layerPlayer)
            {
                var player = PlayerController.Instance;
                var position = player.transform.position;
                Emitter.EmitAudio("flamethrower", position);
                Emitter.EmitVFX("fire", position);
                Emitter.EmitVFX("burn", position);
                // The failure is reported before ResetLevel, so it is recorded against the current
                // attempt.
                Main.Logic.DataModule.RateManager.Instance.PlayerFailedByPlayerError("firethrewer");
                GameLogic.Instance.ResetLevel();
            }
        }

        private void OnTriggerStay(Collider other)
        {
            if (isDisabled) return;
            const int layerPlayer = 13;
            if(other.gameObject.layer == layerPlayer)
            {
                Emitter.EmitAudio("burning", PlayerController.Instance.transform.position);
            }
        }
    }
}
