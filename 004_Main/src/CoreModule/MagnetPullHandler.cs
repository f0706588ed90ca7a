using System.Collections.Generic;
using Main.CoreModule.Events;
using Main.LevelEditor;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Keeps separate lists per collectable kind so each kind gets its own pull routine.
    /// </summary>
    public class MagnetPullHandler : MonoBehaviour
    {
        private List<CollectableMold> molds;
        private List<CollectableIceCreamCone> iceCreamCones;
        private List<CollectableFrozenYogurt> frozenYogurts;

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        /// <summary>
        /// Lists are refilled when a level is unpacked, since collectables change with each map.
        /// </summary>
        private void OnLevelUnpacked()
        {
        }

        private void Update()
        {
        }

        private void PullMolds()
        {
        }

        private void PullIceCreamCones()
        {
        }

        private void PullFrozenYogurts()
        {
        }
    }
}
