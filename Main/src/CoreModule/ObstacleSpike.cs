using UnityEngine;

namespace Main.CoreModule
{
    public class ObstacleSpike : Entity
    {
        private bool isDisabled;

        private void OnEnable()
        {
            Player.RevivalBegin += OnRevivalBegin;
        }

        private void OnDisable()
        {
            Player.RevivalBegin -= OnRevivalBegin;
        }

        /// <summary>
        /// Receives the radius of the safe area cleared around the player when a revival begins;
        /// a spike inside it stays harmless.
        /// </summary>
        private void OnRevivalBegin(float revivalSafeZone)
        {
            isDisabled |= Mathf.Abs(transform.position.z - Player.Instance.Z) < revivalSafeZone;
        }

        private void OnTriggerEnter(Collider other)
        {
            Hit(other);
        }

        /// <summary>
        /// Handles contact each physics step while overlapping, not only on first entry.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            Hit(other);
        }

        /// <summary>
        /// A popsicle that touches the spike is knocked off the stack; the player itself loses it all.
        /// </summary>
        private void Hit(Collider other)
        {
            if (isDisabled || !Player.Instance.FailAllowed) return;
            if (other.TryGetComponent(out Popsicle popsicle))
            {
                Player.Instance.RemovePopsicle(popsicle);
            }
            else if (other.GetComponent<IDamageable>() != null)
            {
                Player.Instance.Explode();
            }
        }
    }
}
