// Stand-in for Unity's Transform and RectTransform: the parent chain and world position/rotation/scale computed for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentValue;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return this.parentValue; }
            set { this.SetParent(value); }
        }

        public Transform root => this.parentValue == null ? this : this.parentValue.root;

        public int childCount => this.children.Count;

        /// <summary>Turns the forward axis to the point, up kept as near world up as it can be.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - this.position;
            if (d.magnitude < 1e-5f)
            {
                return;
            }
            float yaw = MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
            this.rotation = Quaternion.Euler(pitch, yaw, 0f);
        }

        public Transform GetChild(int index) => this.children[index];

        public Vector3 position
        {
            get { return this.parentValue == null ? this.localPosition : this.parentValue.TransformPoint(this.localPosition); }
            set { this.localPosition = this.parentValue == null ? value : this.parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return this.parentValue == null ? this.localRotation : this.parentValue.rotation * this.localRotation; }
            set { this.localRotation = this.parentValue == null ? value : Quaternion.Inverse(this.parentValue.rotation) * value; }
        }

        public Vector3 right => this.rotation * Vector3.right;

        public Vector3 up => this.rotation * Vector3.up;

        public Vector3 forward => this.rotation * Vector3.forward;

        public void Translate(Vector3 translation, Space relativeTo)
        {
            this.position += relativeTo == Space.World ? translation : this.rotation * translation;
        }

        public Vector3 eulerAngles
        {
            get { return this.rotation.eulerAngles; }
            set { this.rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return this.localRotation.eulerAngles; }
            set { this.localRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale => this.parentValue == null ? this.localScale : Vector3.Scale(this.parentValue.lossyScale, this.localScale);

        public void SetParent(Transform newParent)
        {
            this.SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = this.position;
            Quaternion worldRotation = this.rotation;
            Vector3 worldScale = this.lossyScale;
            bool wasActive = this.gameObject.activeInHierarchy;
            this.parentValue?.children.Remove(this);
            this.parentValue = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                this.position = worldPosition;
                this.rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                this.localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
            if (wasActive != this.gameObject.activeInHierarchy)
            {
                Engine.HierarchyActivated(this.gameObject, !wasActive);
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return this.position + this.rotation * Vector3.Scale(this.lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(this.rotation) * (point - this.position);
            Vector3 scale = this.lossyScale;
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }

        public void Rotate(Vector3 eulers)
        {
            this.localRotation = this.localRotation * Quaternion.Euler(eulers);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            this.localRotation = this.localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public IEnumerator GetEnumerator()
        {
            return this.children.ToList().GetEnumerator();
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            return new[] { this }.Concat(this.children.ToList().SelectMany(c => c.SelfAndDescendants()));
        }

        internal void MoveTo(Transform other)
        {
            other.localPosition = this.localPosition;
            other.localRotation = this.localRotation;
            other.localScale = this.localScale;
            other.parentValue = this.parentValue;
            other.children.AddRange(this.children);
            this.children.ForEach(c => c.parentValue = other);
            if (this.parentValue != null)
            {
                this.parentValue.children[this.parentValue.children.IndexOf(this)] = other;
            }
        }
    }

    /// <summary>Anchors are taken at the parent's centre: anchoredPosition is the local x and y.</summary>
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical,
        }

        public Vector2 sizeDelta { get; set; }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            // The size goes straight into sizeDelta. In Unity that matches only while both anchors
            // on that axis coincide, as this stub assumes for every RectTransform.
            this.sizeDelta = axis == Axis.Horizontal ? new Vector2(size, this.sizeDelta.y) : new Vector2(this.sizeDelta.x, size);
        }

        public Vector2 anchoredPosition
        {
            get { return this.localPosition; }
            set { this.localPosition = new Vector3(value.x, value.y, this.localPosition.z); }
        }

        /// <summary>Unity swaps a GameObject's Transform for a RectTransform when a UI component comes.</summary>
        internal static RectTransform Replace(GameObject go)
        {
            RectTransform rect = new RectTransform { gameObject = go };
            go.transform.MoveTo(rect);
            go.components[0] = rect;
            return rect;
        }
    }

    public enum Space
    {
        World,
        Self,
    }
}
