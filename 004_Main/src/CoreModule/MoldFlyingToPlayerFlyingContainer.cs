using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The point on the player that collected molds fly to.
    /// </summary>
    public class MoldFlyingToPlayerFlyingContainer : MonoBehaviour
    {
        public static MoldFlyingToPlayerFlyingContainer Instance;

        public Transform Transform => transform;

        private void Awake()
        {
            Instance = this;
        }
    }
}
