using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The path along the runway, from this object forward, where objects wait in numbered places.
    /// </summary>
    public class RunwayManager : MonoBehaviour
    {
        [SerializeField] private float spacing = 1f;

        public void PlaceOnPath(Transform target, int index, PlacementObjectType placementObjectType)
        {
            target.position = transform.position + Vector3.forward * (index * spacing);
        }

        public enum PlacementObjectType
        {
            POPSICLE,
        }
    }
}
