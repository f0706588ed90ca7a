using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Asset for a treat mold: ID, UI sprites, three meshes, fruit placement and display colors.
    /// </summary>
    [CreateAssetMenu(fileName = "PopsicleData", menuName = "ScriptableObjects/PopsicleData", order = 7)]
    public class PopsicleData : ScriptableObject
    {
        #region Fields
        [SerializeField] private int iD;

        [SerializeField] private Sprite uISprite;
        [SerializeField] private Sprite rewardOutlineSprite;
        [SerializeField] private Sprite rewardSprite;

        /// <summary>
        /// Separate meshes for the mold, the liquid inside it, and the finished treat.
        /// </summary>
        [SerializeField] private Mesh moldMesh;
        [SerializeField] private Mesh liquidMesh;
        [SerializeField] private Mesh mesh;

        /// <summary>
        /// Scale factor and vertical position for fruit placed in this treat.
        /// </summary>
        [SerializeField] private float popsicleFruitScaleMultiplier;
        [SerializeField] private float popsicleFruitYPosition;

        /// <summary>
        /// Starts as an empty list, so a newly created asset has no colors rather than null.
        /// </summary>
        [SerializeField] private List<Color> displayColors = new List<Color>();
        #endregion Fields

        #region Properties
        public int ID => default;
        public Sprite UISprite => default;
        public Sprite RewardOutlineSprite => default;
        public Sprite RewardSprite => default;
        public Mesh MoldMesh => default;
        public Mesh LiquidMesh => default;
        public Mesh PopsicleMesh => default;
        public float PopsicleFruitScaleMultiplier => default;
        public float PopsicleFruitYPosition => default;
        public List<Color> DisplayColors => null;
        #endregion Properties
    }
}
