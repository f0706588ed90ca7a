/*
 * Hands out popsicles for the level from a queue that is filled when a level is unpacked, and
 * creates a new one when the queue is empty. A created popsicle is placed on the runway path by
 * its running number, scaled up from zero with an overshooting ease, and given a random copied
 * order. In level 0 it gets stick index 1 and shows the bite prompt. Taking the last queued
 * popsicle raises PopsiclesGenerated.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsiclesDistributor : MonoBehaviour
    {
        public static PopsiclesDistributor Instance;

        public static Action PopsiclesGenerated;
        
        /// <summary>
        /// This stays null until a level is unpacked, so GetPopsicle can only run after
        /// OnLevelUnpacked.
        /// </summary>
        private List<Popsicle> popsicles;
        
        public int TotalPopsiclesGenerated { get; private set; }

        public Popsicle GetPopsicle()
        {
            if (popsicles.Count == 0)
            {
                var popsicle = new GameObject("Popsicle");
                // Numbers start at 1. The count plus one is both the path slot and the Init
                // number, and the count is raised after Init.
                FindObjectOfType<RunwayManager>().PlaceOnPath(popsicle.transform, TotalPopsiclesGenerated + 1, RunwayManager.PlacementObjectType.POPSICLE);
                popsicle.AddComponent<Popsicle>();
                popsicle.transform.localScale = Vector3.zero;
                popsicle.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
                var clone = GameDataUtils.PopsicleOrders[UnityEngine.Random.Range(0, GameDataUtils.PopsicleOrders.Length)].Copy();
                if (LevelSetter.LevelNumber == 0)
                {
                    FindObjectOfType<GameUI>().ShowBiteMeText();
                    clone.Stick.Index = 1;
                }
                popsicle.GetComponent<Popsicle>().Init(TotalPopsiclesGenerated + 1, clone, this);
                TotalPopsiclesGenerated++;
                return popsicle.GetComponent<Popsicle>();
            }
            else
            {
                var popsicle = popsicles[0];
                popsicles.Remove(popsicle);
                
                if (popsicles.Count == 0)
                    PopsiclesGenerated?.Invoke();

                // Only stick indexes above 2 fade out the bottom bar message.
                if (popsicle.Order.Stick.Index > 2)
                    GameUI.Instance.FadeOutBottomBarMessage();
                
                return popsicle;
            }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            LevelMapper.LevelUnpacked += OnLevelUnpacked;
        }

        private void OnDisable()
        {
            LevelMapper.LevelUnpacked -= OnLevelUnpacked;
        }

        private void OnLevelUnpacked()
        {
            popsicles = new List<Popsicle>();
            TotalPopsiclesGenerated = 0;
            // The level's first popsicle waits on the runway for the player.
            popsicles.Add(GetPopsicle());
        }
    }
}
