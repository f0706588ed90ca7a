using System.Collections.Generic;
using Data.CoreModule;
using Main.LevelsModule;
using UnityEngine;

namespace Main.CoreModule
{
    public class FrozenYogurtDispenser : Entity
    {
        [SerializeField] private MeshRenderer frozenYogurtMeshRenderer;
        [SerializeField] private Transform bucket;
        [SerializeField] private Transform[] grinders;
        [SerializeField] private float grindersSpeed;
        [SerializeField] private float valveCircleRadius;
        [SerializeField] private float valveSpeed;
        [SerializeField] private float rotatorAnimationSpeed;

        [SerializeField] private ParticleSystem flowPS;
        [SerializeField] private ParticleSystem collisionPS;
        [SerializeField] private GameObject strawberries;
        [SerializeField] private GameObject berries;
        [SerializeField] private GameObject mangoes;

        [SerializeField] private Transform valveTransform;
        [SerializeField] private Transform rotatorTransform;

        private FrozenYogurt frozenYogurt;
      
        private float shiftTimeStamp;
        private Vector3 targetBucketPosition;

        /// <summary>
        /// Each colour is built as a float Color and converted to Color32 on every access, so
        /// channels are stored as bytes; for example 154 / 255f comes back as 154.
        /// </summary>
        public static Color32 StrawberriesColor => new Color(1f, 154 / 255f, 156 / 255f, 1f);
        public static Color32 BerriesColor => new Color(94 / 255f, 11 / 255f, 54 / 255f, 1f);
        public static Color32 MangoesColor => new Color(139 / 255f, 36 / 255f, 2 / 255f, 1f);

        /// <summary>
        /// Returns null rather than an empty list, so callers that iterate the result must check
        /// for null.
        /// </summary>
        public override List<int> PackFlexData()
        {
            return null;
        }

        /// <summary>
        /// Ignores the incoming data, so a packed-and-unpacked dispenser keeps no state.
        /// </summary>
        public override void UnpackFlexData(List<int> flexData)
        {
        }

        /// <summary>
        /// Always returns 0 whatever flavour is passed, so callers get the same ID for every
        /// flavour.
        /// </summary>
        public static int GetColorID(FrozenYogurt frozenYogurt)
        {
            int colorID = 0;
            return colorID;
        }

        /// <summary>
        /// Maps a flavour to its display colour. Any value other than the three named flavours
        /// falls back to the berries colour, so this never fails on an unexpected enum value.
        /// </summary>
        public static Color32 GetFrozenYogurtColor(FrozenYogurt frozenYogurt)
        {
            switch (frozenYogurt)
            {
                case FrozenYogurt.Strawberries:
                    return StrawberriesColor;
                case FrozenYogurt.Berries:
                    return BerriesColor;
                case FrozenYogurt.Mangoes:
                    return MangoesColor;
                default:
                    return BerriesColor;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
           
        }

        private void Update()
        {
        }
    }
}
