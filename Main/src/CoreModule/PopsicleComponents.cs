/*
 * Holds inspector-assigned references to a popsicle's meshes, sticks, containers and fruit
 * prefabs, and in Awake turns the per-type lists into dictionaries keyed by PopsicleType and
 * Fruit. The Get methods only read those dictionaries, so calling one before Awake hits a null
 * dictionary. Lists are matched by position: slot i of each per-popsicle list is PopsicleType
 * value i, and slot i of fruitObjects is ObjectType value i. The same Awake pass moves the
 * popsicle and support mesh objects onto layer 16.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Main.CoreModule
{
    public class PopsicleComponents : MonoBehaviour
    {
        [SerializeField] private Transform globalContentTransform;

        /// <summary>
        /// The five per-popsicle lists are parallel. Awake reads the other four at every index of
        /// popsiclesRootObjects, so each must be at least as long as this one or Awake throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [SerializeField] private List<GameObject> popsiclesRootObjects;
        [SerializeField] private List<MeshRenderer> popsiclesSupportMeshRenderers;
        [SerializeField] private List<MeshFilter> popsiclesSupportMeshFilters;
        [SerializeField] private List<MeshRenderer> popsiclesMeshRenderers;
        [SerializeField] private List<MeshFilter> popsiclesMeshFilters;
        /// <summary>
        /// Ordered by ObjectType value, not by Fruit, because the table in Awake maps fruits to
        /// prefab slots through ObjectType.
        /// </summary>
        [SerializeField] private List<GameObject> fruitObjects;
        [SerializeField] private List<ParticleSystem> toppingsParticleSystems;
        [SerializeField] private Transform toppingsContainer;
        [SerializeField] private Transform fruitsContainer;

        [SerializeField] private MeshFilter moldMeshFilter;
        [SerializeField] private MeshFilter juiceMeshFilter;
        [SerializeField] private MeshRenderer moldMeshRenderer;
        [SerializeField] private MeshRenderer juiceMeshRenderer;
        [SerializeField] private PopsicleStick popsicleStick;
        [SerializeField] private PopsicleStick frozenYogurtStick;
        [SerializeField] private MeshRenderer frozenYogurtMeshRenderer;
        [SerializeField] private MeshFilter ornamentMeshFilter;
        [SerializeField] private MeshRenderer ornamentMeshRenderer;

        /// <summary>
        /// All six dictionaries are built once in Awake and are never changed afterwards.
        /// </summary>
        private Dictionary<PopsicleType, GameObject> rootObjectsByPopsicleType;
        private Dictionary<PopsicleType, MeshFilter> meshFiltersByPopsicleType;
        private Dictionary<PopsicleType, MeshFilter> supportMeshFiltersByPopsicleType;
        private Dictionary<PopsicleType, MeshRenderer> meshRenderersByPopsicleType;
        private Dictionary<PopsicleType, MeshRenderer> supportMeshRenderersByPopsicleType;
        private Dictionary<Fruit, GameObject> objectsByFruit;

        public Transform ToppingsContainer => toppingsContainer;
        public Transform FruitsContainer => fruitsContainer;
        public Transform GlobalContentTransform => globalContentTransform;
        public MeshFilter MoldMeshFilter => moldMeshFilter;
        public MeshFilter JuiceMeshFilter => juiceMeshFilter;
        public MeshRenderer MoldMeshRenderer => moldMeshRenderer;
        public MeshRenderer JuiceMeshRenderer => juiceMeshRenderer;
        public MeshRenderer FrozenYogurtMeshRenderer => frozenYogurtMeshRenderer;
        public MeshRenderer OrnamentMeshRenderer => ornamentMeshRenderer;
        public MeshFilter OrnamentMeshFilter => ornamentMeshFilter;
        public PopsicleStick PopsicleStick => popsicleStick;
        public PopsicleStick FrozenYogurtStick => frozenYogurtStick;
        public List<ParticleSystem> ToppingsParticleSystems => toppingsParticleSystems;

        public GameObject GetPopsicleRootObject(PopsicleType popsicleType)
        {
            // A type with no list slot has no key and throws KeyNotFoundException; with five root
            // objects, only PopsicleType values 0 to 4 resolve.
            return rootObjectsByPopsicleType[popsicleType];
        }

        public MeshRenderer GetPopsicleSupportMeshRenderer(PopsicleType popsicleType)
        {
            return supportMeshRenderersByPopsicleType[popsicleType];
        }

        public MeshFilter GetPopsicleSupportMeshFilter(PopsicleType popsicleType)
        {
            return supportMeshFiltersByPopsicleType[popsicleType];
        }

        public MeshRenderer GetPopsicleMeshRenderer(PopsicleType popsicleType)
        {
            return meshRenderersByPopsicleType[popsicleType];
        }

        public MeshFilter GetPopsicleMeshFilter(PopsicleType popsicleType)
        {
            return meshFiltersByPopsicleType[popsicleType];
        }

        public GameObject GetFruitObject(Fruit fruit)
        {
            // A fruit whose mapped ObjectType value is not below fruitObjects.Count gets no entry,
            // so asking for it throws KeyNotFoundException.
            return objectsByFruit[fruit];
        }

        private void Awake()
        {
            rootObjectsByPopsicleType = new Dictionary<PopsicleType, GameObject>();
            meshFiltersByPopsicleType = new Dictionary<PopsicleType, MeshFilter>();
            supportMeshFiltersByPopsicleType = new Dictionary<PopsicleType, MeshFilter>();
            meshRenderersByPopsicleType = new Dictionary<PopsicleType, MeshRenderer>();
            supportMeshRenderersByPopsicleType = new Dictionary<PopsicleType, MeshRenderer>();
            objectsByFruit = new Dictionary<Fruit, GameObject>();

            // Maps each Fruit to the ObjectType whose prefab slot it uses. Keys are unique, so the
            // Add calls below never meet a duplicate, while values may repeat, as Strawberry and
            // StrawberryBig do.
            Dictionary<Fruit, ObjectType> objectTypeByFruit = new Dictionary<Fruit, ObjectType>
            {
                { Fruit.Mango, ObjectType.Mango },
                { Fruit.Cherry, ObjectType.Cherry },
                { Fruit.RaspberryBig, ObjectType.RaspberryBig },
                { Fruit.Blueberry, ObjectType.Blueberry },
                { Fruit.Banana, ObjectType.Banana },
                { Fruit.StrawberryHalf, ObjectType.StrawberryHalf },
                { Fruit.Peach, ObjectType.Peach },
                { Fruit.Lemon, ObjectType.Lemon },
                { Fruit.PassionFruitHalf, ObjectType.PassionFruitHalf },
                { Fruit.StrawberryBig, ObjectType.StrawberryBig },
                { Fruit.Kiwi, ObjectType.Kiwi },
                { Fruit.Avocado, ObjectType.Avocado },
                { Fruit.DragonFruitHalf, ObjectType.DragonFruitHalf },
                { Fruit.Orange, ObjectType.Orange },
                { Fruit.Apple, ObjectType.Apple },
                { Fruit.GrapeRed, ObjectType.Grape },
                { Fruit.Pineapple, ObjectType.Pineapple },
                { Fruit.SwedishBerryBig, ObjectType.SwedishBerry },
                { Fruit.WatermelonSlice, ObjectType.WatermelonSlice },
                { Fruit.Olive, ObjectType.Olive },
                { Fruit.Unknown, ObjectType.Unknown },
                { Fruit.BerryMix, ObjectType.Blueberry },
                { Fruit.Strawberry, ObjectType.StrawberryBig },
            };

            // Casting the index to PopsicleType assumes the enum's values run 0, 1, 2 and so on,
            // in the same order as the lists.
            for (int i = 0; i < popsiclesRootObjects.Count; i++)
            {
                rootObjectsByPopsicleType.Add((PopsicleType)i, popsiclesRootObjects[i]);
                popsiclesSupportMeshRenderers[i].gameObject.layer = 16;
                popsiclesSupportMeshFilters[i].gameObject.layer = 16;
                supportMeshFiltersByPopsicleType.Add((PopsicleType)i, popsiclesSupportMeshFilters[i]);
                supportMeshRenderersByPopsicleType.Add((PopsicleType)i, popsiclesSupportMeshRenderers[i]);
                popsiclesMeshFilters[i].gameObject.layer = 16;
                popsiclesMeshRenderers[i].gameObject.layer = 16;
                meshFiltersByPopsicleType.Add((PopsicleType)i, popsiclesMeshFilters[i]);
                meshRenderersByPopsicleType.Add((PopsicleType)i, popsiclesMeshRenderers[i]);
            }

            // Slot i of fruitObjects belongs to every fruit mapped to ObjectType value i, such as
            // Blueberry and the kitchens' BerryMix.
            for (int i = 0; i < fruitObjects.Count; i++)
            {
                // Each slot scans all 23 table entries, and every fruit whose ObjectType value
                // equals i shares the one prefab in slot i.
                foreach (KeyValuePair<Fruit, ObjectType> pair in objectTypeByFruit.Where(pair => pair.Value == (ObjectType)i))
                {
                    objectsByFruit.Add(pair.Key, fruitObjects[i]);
                }
            }
        }
    }
}
