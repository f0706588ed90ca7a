/*
 * Dispenses one frozen yogurt flavour onto popsicles that pass through its trigger and animates
 * its machine parts every frame. UnpackFlexData reads the flavour from the level data, then shows
 * the matching fruit, tints the yogurt mesh and records the bucket's resting position;
 * PackFlexData writes the flavour back as a one-item list. OnTriggerEnter stamps the time of each
 * pour, and Update reads that stamp to drop the bucket briefly. targetBucketPosition is set only
 * in UnpackFlexData, so until it runs Update holds the bucket at local zero.
 */
using System.Collections.Generic;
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
      
        /// <summary>
        /// Starts at zero, so the dip also shows while Time.time is under 0.5.
        /// </summary>
        private float shiftTimeStamp;
        private Vector3 targetBucketPosition;

        public static Color32 StrawberriesColor => new Color(1f, 154 / 255f, 156 / 255f, 1f);
        public static Color32 BerriesColor => new Color(94 / 255f, 11 / 255f, 54 / 255f, 1f);
        public static Color32 MangoesColor => new Color(139 / 255f, 36 / 255f, 2 / 255f, 1f);

        public override List<int> PackFlexData()
        {
            // Mirrors UnpackFlexData: index 0 holds the flavour as its enum value.
            return new List<int> { (int)frozenYogurt };
        }

        /// <summary>
        /// The flavour from the level: its fruit shows in the bucket and the yogurt takes its colour.
        /// </summary>
        public override void UnpackFlexData(List<int> flexData)
        {
            frozenYogurt = (FrozenYogurt)flexData[0];
            strawberries.SetActive(frozenYogurt == FrozenYogurt.Strawberries);
            berries.SetActive(frozenYogurt == FrozenYogurt.Berries);
            mangoes.SetActive(frozenYogurt == FrozenYogurt.Mangoes);
            // Renderer.material gives this renderer its own material copy, so the tint stays on
            // this dispenser.
            frozenYogurtMeshRenderer.material.SetColor("_BaseColor", GetFrozenYogurtColor(frozenYogurt));
            targetBucketPosition = bucket.localPosition;
        }

        /// <summary>
        /// Each flavour has its own ID, its place in the list of flavours.
        /// </summary>
        public static int GetColorID(FrozenYogurt frozenYogurt)
        {
            return (int)frozenYogurt;
        }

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
                    // Any value outside the three named flavours falls back to the berries colour.
                    return BerriesColor;
            }
        }

        /// <summary>
        /// A passing popsicle gets the yogurt: it flows and splashes, and the bucket dips.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (!other.TryGetComponent(out Popsicle popsicle)) return;
            // Flavour goes to any collider carrying a Popsicle; other colliders are ignored before
            // any effect plays.
            popsicle.SetFrozenYogurt(frozenYogurt);
            flowPS.Play();
            collisionPS.Play();
            // Another pour inside the window restarts the half second, so back-to-back popsicles
            // keep the bucket down.
            shiftTimeStamp = Time.time;
        }

        /// <summary>
        /// The grinders and the rotator turn, the valve circles, and the bucket dips for half a
        /// second after each pour.
        /// </summary>
        private void Update()
        {
            foreach (Transform grinder in grinders)
            {
                // Transform.Rotate here takes degrees and local axes, so grindersSpeed is degrees
                // per second about each grinder's own up.
                grinder.Rotate(Vector3.up, grindersSpeed * Time.deltaTime);
            }
            rotatorTransform.Rotate(Vector3.up, rotatorAnimationSpeed * Time.deltaTime);
            float angle = Time.time * valveSpeed;
            // angle is in radians, so with valveSpeed π the valve laps its circle every 2 seconds
            // at valveCircleRadius from its parent's origin.
            valveTransform.localPosition = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle)) * valveCircleRadius;
            // Pour at Time.time 10: until 10.5 the bucket sits 0.1 below rest, then snaps straight
            // back with no easing.
            bucket.localPosition = Time.time - shiftTimeStamp < 0.5f ? targetBucketPosition + Vector3.down * 0.1f : targetBucketPosition;
        }
    }
}
