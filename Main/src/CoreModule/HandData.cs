/*
 * Describes one hand option as an editor-made asset: a numeric ID, sprites for its UI icon and for
 * its reward outline and fill, and the prefab to spawn. All of these are serialized fields exposed
 * as read-only properties.
 */
using UnityEngine;

namespace Main.CoreModule
{
    [CreateAssetMenu(fileName = "HandData", menuName = "ScriptableObjects/HandData", order = 7)]
    public class HandData : ScriptableObject
    {
        #region Fields
        [SerializeField] private int iD;

        [SerializeField] private Sprite uISprite;
        [SerializeField] private Sprite rewardOutlineSprite;
        [SerializeField] private Sprite rewardSprite;

        [SerializeField] private GameObject prefab;
        #endregion Fields

        #region Properties
        public int ID => iD;
        public Sprite UISprite => uISprite;
        public Sprite RewardOutlineSprite => rewardOutlineSprite;
        public Sprite RewardSprite => rewardSprite;
        public GameObject Prefab => prefab;
        #endregion Properties
    }
}
