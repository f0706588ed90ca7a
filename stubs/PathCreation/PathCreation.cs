// Stand-in for the PathCreation package: a path through points, straight from one to the next, with look-ups by distance along it.
using System.Collections.Generic;
using UnityEngine;

namespace PathCreation
{
    public class BezierPath
    {
        internal readonly List<Vector3> points;

        public BezierPath(List<Vector3> points)
        {
            this.points = new List<Vector3>(points);
        }
    }

    /// <summary>The path's points in world space, under the given transform's position.</summary>
    public class VertexPath
    {
        private readonly List<Vector3> points = new List<Vector3>();

        public VertexPath(BezierPath bezierPath, Transform transform)
        {
            bezierPath.points.ForEach(point => this.points.Add(point));
        }

        /// <summary>The point that far along the path; before its start or past its end, the end point.</summary>
        public Vector3 GetPointAtDistance(float distance)
        {
            for (int i = 1; i < this.points.Count; i++)
            {
                float segment = Vector3.Distance(this.points[i - 1], this.points[i]);
                if (distance <= segment && segment > 0f)
                {
                    return this.points[i - 1] + (this.points[i] - this.points[i - 1]) * (distance / segment);
                }
                distance -= segment;
            }
            return this.points.Count > 0 ? this.points[this.points.Count - 1] : Vector3.zero;
        }
    }

    public class PathCreator : MonoBehaviour
    {
        public BezierPath bezierPath;
        public VertexPath vertexPath;

        public VertexPath path => this.vertexPath;
    }
}
