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
            return null;
        }

        public override void UnpackFlexData(List<int> flexData)
        {
        }

        private void Update()
        {
            // Scaled by frame time, so rotationSpeed is in degrees per second and a negative value
            // spins the other way.
            contentTransform.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
        }
    }
}
