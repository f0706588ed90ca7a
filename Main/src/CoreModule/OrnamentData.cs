/*
 * Pairs an ornament enum value with the mesh and material that draw it, and offers a static list
 * of every ornament asset. Each read of All calls Resources.LoadAll again and builds a fresh list,
 * so changing one returned list does not affect later reads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    [CreateAssetMenu(fileName = "OrnamentData", menuName = "ScriptableObjects/OrnamentData", order = 7)]
    public class OrnamentData : ScriptableObject
    {
        #region Fields
        [SerializeField] private Ornament ornament;
        [SerializeField] private Mesh mesh;
        [SerializeField] private Material material;
        #endregion Fields

        #region Properties
        public Ornament Ornament => ornament;
        public Mesh Mesh => mesh;
        public Material Material => material;
        #endregion Properties

        /// <summary>
        /// The ornaments' assets, under Resources/Ornaments, in the order levels number them.
        /// </summary>
        public static List<OrnamentData> All => new List<OrnamentData>(Resources.LoadAll<OrnamentData>("Ornaments"));
    }
}
