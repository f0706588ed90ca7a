using Main.CoreModule.Events;
using UnityEngine;

namespace Main.CoreModule
{
    public class ObstacleSpike : Entity
    {
        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        /// <summary>
        /// Receives the radius of the safe area cleared around the player when a revival begins.
        /// </summary>
        private void OnRevivalBegin(float revivalSafeZone)
        {
        }

        private void OnTriggerEnter(Collider other)
        {
        }

        /// <summary>
        /// Handles contact each physics step while overlapping, not only on first entry.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
        }
    }
}
