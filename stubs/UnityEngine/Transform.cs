// Stand-in for the Unity 4 Transform: a hierarchy with local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform p;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        // Unity 4: setting parent keeps the world position, rotation and scale.
        public Transform parent { get { return p; } set { SetParent(value, true); } }
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (ReferenceEquals(newParent, p)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (p != null) p.children.Remove(this);
            p = newParent;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = p != null ? Div(scale, p.lossyScale) : scale;
            }
            Engine.ActivityChanged(gameObject, was);
        }

        public Vector3 position
        {
            get { return p != null ? p.TransformPoint(localPosition) : localPosition; }
            set { localPosition = p != null ? p.InverseTransformPoint(value) : value; }
        }
        public Quaternion rotation
        {
            get { return p != null ? p.rotation * localRotation : localRotation; }
            set { localRotation = p != null ? Quaternion.Inverse(p.rotation) * value : value; }
        }
        /// <summary>
        /// Parent rotation is ignored here, so scales multiply axis by axis. Unity's lossyScale
        /// also reflects rotation under a scaled parent.
        /// </summary>
        public Vector3 lossyScale { get { return p != null ? Vector3.Scale(p.lossyScale, localScale) : localScale; } }

        public Vector3 TransformPoint(Vector3 v)
        {
            v = localPosition + localRotation * Vector3.Scale(localScale, v);
            return p != null ? p.TransformPoint(v) : v;
        }
        public Vector3 InverseTransformPoint(Vector3 v)
        {
            if (p != null) v = p.InverseTransformPoint(v);
            return Div(Quaternion.Inverse(localRotation) * (v - localPosition), localScale);
        }
        static Vector3 Div(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
