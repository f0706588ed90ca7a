/*
 * Hands its fruit, loaded from level flex data, to whatever passes its trigger. A popsicle without
 * fruit receives it; otherwise a BigBoy on that object gets it added. Popsicles reached are kept
 * in a list that Update prunes of destroyed entries. The fruits-kitchen tutorial level takes a
 * shorter path that only fills popsicles. On level 1, a layer-13 entry instead switches to
 * Explorer mode and grants currency.
 */
using System.Collections.Generic;
using System.Linq;
using Main.Gameplay.VisualSystem;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    public class FruitsKitchen : Entity
    {
        private Fruit fruit;
        [SerializeField] private TextMeshPro textMesh;
        [SerializeField] private AnimationCurve knifeAnimation;
        [SerializeField] private Transform knifeRotator;
        [SerializeField] private Transform horizontalDisplacer;
        [SerializeField] private float horizontalMovementSpeed;
        [SerializeField] private float horizontalMovementAmplitude;

        [SerializeField] private GameObject kiwis;
        [SerializeField] private GameObject pineapples;
        [SerializeField] private GameObject berries;
        [SerializeField] private GameObject strawberries;

        private List<Popsicle> popsiclesTriggered;

        /// <summary>
        /// Display name of a fruit. Any value outside the four listed gives an empty string.
        /// </summary>
        public static string GetFruitName(Fruit fruit)
        {
            return fruit switch
            {
                Fruit.Kiwi => "KIWI",
                Fruit.BerryMix => "BERRY",
                Fruit.Strawberry => "STRAWBERRY",
                Fruit.Pineapple => "PINEAPPLE",
                _ => ""
            };
        }

        /// <summary>
        /// The fruit travels as a single int, so flex data must hold at least one entry when
        /// unpacked.
        /// </summary>
        public override List<int> PackFlexData() => new List<int> { (int) fruit };
        public override void UnpackFlexData(List<int> flexData) => fruit = (Fruit) flexData[0];
        
        private void OnTriggerEnter(Collider other)
        {
            var gameObject = other.gameObject;
            // Created on the first trigger entry; until then Update returns early.
            if (this.popsiclesTriggered == null) this.popsiclesTriggered = new();

            // The tutorial branch returns in every case, so the level 1, layer and BigBoy checks
            // below never run on that level.
            if (LevelDatabase.GetCurrentLevelID() == ProgressData.FruitsKitchenTutorialLevel)
            {
                var popsicle = gameObject.GetComponent<Popsicle>();

                if (popsicle != null && !popsicle.HasFruit)
                {
                    popsicle.SetFruit(fruit);
                    popsiclesTriggered.Add(popsicle);
                    knifeRotator.rotation = Quaternion.identity;
                }

                return;
            }

            if (gameObject.layer == 13 && LevelManager.Level == 1)
            {
                ModeSelectDisplay.Instance.ChooseMode(GameplayMode.Explorer);
                GameModel.Instance.Currency.Value += 1000;
                return;
            }

            // A collider on layer 6 or 24 registers its parent's popsicle once and stops there,
            // without giving any fruit.
            if (gameObject.layer == 6 || gameObject.layer == 24)
            {
                if (popsiclesTriggered.Contains(gameObject.transform.parent.GetComponent<Popsicle>())) return;
                else
                {
                    popsiclesTriggered.Add(gameObject.transform.parent.GetComponent<Popsicle>());
                    return;
                }
            }
            
            var popsiclePickup = gameObject.GetComponent<Popsicle>();
            var bigBoy = gameObject.GetComponent<BigBoy>();

            // A popsicle that already has fruit falls through to the BigBoy check, which passes
            // only if the same object also has a BigBoy.
            if (popsiclePickup != null && !popsiclePickup.HasFruit)
            {
                popsiclePickup.SetFruit(fruit);
                popsiclesTriggered.Add(popsiclePickup);
                knifeRotator.rotation = Quaternion.identity;
            }

            else if (bigBoy != null) bigBoy.AddFruit(fruit);
        }

        private void Update()
        {
            if (popsiclesTriggered == null) return;
            // Destroyed popsicles compare equal to null under Unity's object equality, so they are
            // dropped here each frame.
            popsiclesTriggered.RemoveAll(popsicle => popsicle == null);
        }
    }
}
