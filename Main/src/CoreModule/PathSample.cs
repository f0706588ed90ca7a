/*
 * An immutable point along a path: a position, a rotation and the count of multipliers triggered
 * by then, all set once by the constructor.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public struct PathSample
    {
        public readonly Vector3 Position;
        public readonly Quaternion Rotation;
        public readonly int MultipliersTriggered;

        public PathSample(Vector3 position, Quaternion rotation, int multipliersTriggered)
        {
            Position = position;
            Rotation = rotation;
            MultipliersTriggered = multipliersTriggered;
        }
    }
}
