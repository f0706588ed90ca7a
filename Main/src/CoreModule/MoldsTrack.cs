/*
 * Scrolls a looping strip of molds up or down the track. Awake gathers the container's children in
 * hierarchy order. Each Update moves only the first two entries of that list by speed times
 * direction and recycles any that pass the far end or that a CollectableMold reported as flying to
 * the player. A recycled mold goes to the back of the list and jumps to the start height. The
 * static FlyingToPlayer event fills a set that Update reads and empties again as it recycles.
 * Nothing moves while the game is finished, the players are dead or the prelevel plays.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Main.CoreModule;
using MoreMountains.NiceVibrations;
using UnityEngine;

namespace Main.CoreModule
{
    public class MoldsTrack : Entity
    {
        [SerializeField] private Transform moldsContainer;

        [SerializeField] private float speed;
        private          List<Transform> molds;

        private HashSet<Transform> moldsFlyingToPlayer;

        /// <summary>
        /// From the level's flex data: -1 runs the downward branch, any other value the upward one.
        /// </summary>
        private int direction;

        public override List<int> PackFlexData()
        {
            return new List<int> { direction };
        }

        public override void UnpackFlexData(List<int> flexData)
        {
            // Reads only the first entry, so the list needs at least one. The value also scales
            // speed: with speed 3, a direction of -1 moves 3 units a second downward.
            direction = flexData[0];
        }

        private void Awake()
        {
            molds = new();

            foreach (Transform mold in moldsContainer)
            {
                molds.Add(mold);
            }

            moldsFlyingToPlayer = new();
        }

        private void OnEnable()
        {
            CollectableMold.FlyingToPlayer += OnMoldFlyingToPlayer;
        }

        private void OnDisable()
        {
            CollectableMold.FlyingToPlayer -= OnMoldFlyingToPlayer;
        }

        private void OnMoldFlyingToPlayer(CollectableMold mold)
        {
            // Stores the collectable's parent, which is the entry held in molds, so the lookups in
            // Update match it.
            moldsFlyingToPlayer.Add(mold.transform.parent);
        }

        private void Update()
        {
            if (GameManager.Instance.IsGameFinished || GameManager.Instance.IsPlayersDead)
            {
                return;
            }

            if (GameManager.Instance.IsPlayingPrelevel)
            {
                return;
            }

            // Needs at least two children in the container; entries past the second sit still
            // until recycling brings them to the front.
            Transform mold1 = molds[0];
            Transform mold2 = molds[1];

            // A mold in the set is left in place this frame and is then recycled below.
            if (!moldsFlyingToPlayer.Contains(mold1))
            {
                mold1.position += new Vector3(0, speed * direction, 0) * Time.deltaTime;
            }

            if (!moldsFlyingToPlayer.Contains(mold2))
            {
                mold2.position += new Vector3(0, speed * direction, 0) * Time.deltaTime;
            }

            if (direction == -1)
            {
                if (mold1.position.y <= -2 || moldsFlyingToPlayer.Contains(mold1))
                {
                    molds.Remove(mold1);
                    // Moving downward, a mold passing y -2 goes to the back of the list and jumps
                    // back up to y 11.
                    molds.Add(mold1);
                    mold1.position = new Vector3(mold1.position.x, 11f, mold1.position.z);

                    moldsFlyingToPlayer.Remove(mold1);
                }

                if (mold2.position.y <= -2 || moldsFlyingToPlayer.Contains(mold2))
                {
                    molds.Remove(mold2);
                    molds.Add(mold2);
                    mold2.position = new Vector3(mold2.position.x, 11f, mold2.position.z);

                    moldsFlyingToPlayer.Remove(mold2);
                }
            }
            else
            {
                if (mold1.position.y >= 11f || moldsFlyingToPlayer.Contains(mold1))
                {
                    molds.Remove(mold1);
                    // Moving upward, a mold reaching y 11 goes to the back and jumps to y -11,
                    // which gives a 22 unit loop.
                    molds.Add(mold1);
                    mold1.position = new Vector3(mold1.position.x, -11f, mold1.position.z);

                    moldsFlyingToPlayer.Remove(mold1);
                }

                if (mold2.position.y >= 11f || moldsFlyingToPlayer.Contains(mold2))
                {
                    molds.Remove(mold2);
                    molds.Add(mold2);
                    mold2.position = new Vector3(mold2.position.x, -11f, mold2.position.z);

                    moldsFlyingToPlayer.Remove(mold2);
                }
            }
        }
    }
}
