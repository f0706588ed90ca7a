/*
 * Describes one popsicle mold: its ID, its UI and reward sprites, the meshes for the mold, its
 * liquid and the finished popsicle, how fruit inside it is scaled and placed, and a list of
 * display colors. Get finds the asset for a PopsicleType by matching the enum's integer value
 * against the serialized ID.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Main.CoreModule
{
    [CreateAssetMenu(fileName = "PopsicleData", menuName = "ScriptableObjects/PopsicleData", order = 7)]
    public class PopsicleData : ScriptableObject
    {
        #region Fields
        [SerializeField] private int iD;

        [SerializeField] private Sprite uISprite;
        [SerializeField] private Sprite rewardOutlineSprite;
        [SerializeField] private Sprite rewardSprite;

        [SerializeField] private Mesh moldMesh;
        [SerializeField] private Mesh liquidMesh;
        [SerializeField] private Mesh mesh;

        /// <summary>
        /// These are used as entered; an asset left unset has a multiplier of 0.
        /// </summary>
        [SerializeField] private float popsicleFruitScaleMultiplier;
        [SerializeField] private float popsicleFruitYPosition;

        /// <summary>
        /// The initializer makes a new asset start with an empty list rather than null.
        /// </summary>
        [SerializeField] private List<Color> displayColors = new List<Color>();
        #endregion Fields

        #region Properties
        public int ID => iD;
        public Sprite UISprite => uISprite;
        public Sprite RewardOutlineSprite => rewardOutlineSprite;
        public Sprite RewardSprite => rewardSprite;
        public Mesh MoldMesh => moldMesh;
        public Mesh LiquidMesh => liquidMesh;
        public Mesh PopsicleMesh => mesh;
        public float PopsicleFruitScaleMultiplier => popsicleFruitScaleMultiplier;
        public float PopsicleFruitYPosition => popsicleFruitYPosition;
        public List<Color> DisplayColors => displayColors;
        #endregion Properties

        /// <summary>
        /// The molds' assets are under Resources/Popsicles, one for each PopsicleType.
        /// </summary>
        public static PopsicleData Get(PopsicleType popsicleType)
        {
            // Each call loads every asset under Resources/Popsicles and scans them. First throws
            // InvalidOperationException if no ID equals the cast value, for example when a
            // PopsicleType with value 2 has no asset with ID 2. If IDs repeat, the first asset
            // loaded wins.
            return Resources.LoadAll<PopsicleData>("Popsicles").First(data => data.iD == (int)popsicleType);
        }
    }
}
