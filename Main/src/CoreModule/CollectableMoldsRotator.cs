using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Spins the content transform continuously around its local forward axis.
    /// </summary>
    public class CollectableMoldsRotator : Entity
    {
        [SerializeField] private float rotationSpeed;
        [SerializeField] private Transform contentTransform;
        [SerializeField] private List<Transform> molds;

        private int moldsCount;
        private int direction;
        private int maxMolds;

        public override List<int> PackFlexData()
        {
            return new List<int> { moldsCount, direction };
        }

        /// <summary>
        /// The flex data gives how many of the molds are shown (at most all of them) and the way round
        /// they spin (1 or -1); the shown molds are spread evenly round the circle the first one is on.
        /// </summary>
        public override void UnpackFlexData(List<int> flexData)
        {
            maxMolds = molds.Count;
            moldsCount = Mathf.Min(flexData[0], maxMolds);
            direction = flexData[1];
            rotationSpeed = Mathf.Abs(rotationSpeed) * direction;

            float radius = molds[0].localPosition.magnitude;
            for (int i = 0; i < maxMolds; i++)
            {
                molds[i].gameObject.SetActive(i < moldsCount);
                float angle = 360f / moldsCount * i * Mathf.Deg2Rad;
                molds[i].localPosition = new Vector3(Mathf.Sin(angle), Mathf.Cos(angle), 0f) * radius;
            }
        }

        private void Update()
        {
            // Scaled by frame time, so rotationSpeed is in degrees per second and a negative value
            // spins the other way.
            contentTransform.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
        }
    }
}
