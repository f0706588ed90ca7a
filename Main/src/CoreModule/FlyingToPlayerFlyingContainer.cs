using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// A point on the player that one kind of collected pickup flies to.
    /// </summary>
    public abstract class FlyingToPlayerFlyingContainer<T> : MonoBehaviour where T : FlyingToPlayerFlyingContainer<T>
    {
        public static T Instance;

        public Transform Transform => transform;

        private void Awake()
        {
            Instance = (T)this;
        }
    }
}
