using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The runner as the freezers swap it: its body, what it carries, and the flags the swap sets.
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        [SerializeField] private GameObject bodyContent;
        [SerializeField] private List<GameObject> itemsInPosses = new List<GameObject>();

        public GameObject BodyContent => bodyContent;
        public List<GameObject> ItemsInPosses => itemsInPosses;
        public bool IsOnForcedStage { get; set; }
        public bool PlayerCanKnockOthers { get; set; }
        public bool IsInvulnerable { get; set; }
        public bool Replace { get; set; }
        /// <summary>
        /// How far behind it hazards leave the runner alone.
        /// </summary>
        private float safeZone;
        private float invulnerableUntil;

        public void SetSafeZone(float distance)
        {
            safeZone = distance;
        }

        public void SetInvulnerability(float duration)
        {
            IsInvulnerable = true;
            invulnerableUntil = Time.time + duration;
        }

        public void SetPositionInstant(Vector3 position)
        {
            transform.position = position;
        }

        private void Update()
        {
            if (IsInvulnerable && Time.time >= invulnerableUntil)
            {
                IsInvulnerable = false;
            }
        }
    }
}
