using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// How near the player a pickup must be for the magnet to pull it.
        /// </summary>
        private const float Range = 4f;

        private void OnEnable()
        {
            LevelMapper.LevelUnpacked += OnLevelUnpacked;
        }

        private void OnDisable()
        {
            LevelMapper.LevelUnpacked -= OnLevelUnpacked;
        }

        /// <summary>
        /// Lists are refilled when a level is unpacked, since collectables change with each map.
        /// </summary>
        private void OnLevelUnpacked()
        {
            molds = FindObjectsOfType<CollectableMold>().ToList();
            iceCreamCones = FindObjectsOfType<CollectableIceCreamCone>().ToList();
            frozenYogurts = FindObjectsOfType<CollectableFrozenYogurt>().ToList();
        }

        /// <summary>
        /// While the player has the magnet, pickups in range fly to it; a cone or frozen yogurt only if the
        /// stack takes it, as a touch would (the Where is checked one pickup at a time, after the last set off).
        /// </summary>
        private void Update()
        {
            if (molds == null || !Player.Instance.IsPolarized) return;
            PullMolds();
            PullIceCreamCones();
            PullFrozenYogurts();
        }

        private void PullMolds()
        {
            molds.RemoveAll(mold => mold == null);
            foreach (CollectableMold mold in molds.Where(mold => !mold.IsFlying && InRange(mold)))
            {
                mold.FlyToPlayer();
            }
        }

        private void PullIceCreamCones()
        {
            iceCreamCones.RemoveAll(cone => cone == null);
            foreach (CollectableIceCreamCone cone in iceCreamCones.Where(cone => !cone.IsFlying && InRange(cone) && cone.CanBeCollected()))
            {
                cone.FlyToPlayer();
            }
        }

        private void PullFrozenYogurts()
        {
            frozenYogurts.RemoveAll(frozenYogurt => frozenYogurt == null);
            foreach (CollectableFrozenYogurt frozenYogurt in frozenYogurts.Where(frozenYogurt => !frozenYogurt.IsFlying && InRange(frozenYogurt) && frozenYogurt.CanBeCollected()))
            {
                frozenYogurt.FlyToPlayer();
            }
        }

        private static bool InRange(Entity pickup)
        {
            return Vector3.Distance(pickup.transform.position, Player.Instance.transform.position) <= Range;
        }
    }
}
