// Stand-in for UnityEngine.Transform: place in the hierarchy (parent, children in sibling order)
// and local position, euler angles (the z angle turns world positions) and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition = Vector3.zero;
        Vector3 m_localEulerAngles = Vector3.zero;
        Vector3 m_localScale = Vector3.one;

        #region hierarchy
        public Transform parent { get { return m_parent; } set { SetParent(value); } }
        public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_parent)) return;
            Vector3 pos = position, scale = lossyScale;
            float rotZ = WorldRotationZ();
            bool wasActive = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = p;
            if (p != null) p.m_children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                m_localEulerAngles.z = rotZ - (p != null ? p.WorldRotationZ() : 0f);
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (wasActive != gameObject.activeInHierarchy) Lifecycle.Refresh(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            // A root object has no sibling order here, so this returns; Unity also orders root
            // objects within the scene.
            if (m_parent == null) return;
            var list = m_parent.m_children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        #endregion

        #region local values
        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        /// <summary>
        /// Kept as set, so -90 reads back as -90 where Unity gives 270, and only z turns points,
        /// while Unity rotates about all three axes.
        /// </summary>
        public Vector3 localEulerAngles { get { return m_localEulerAngles; } set { m_localEulerAngles = value; } }
        #endregion

        #region world values (rotation about z only)
        public Vector3 position
        {
            get { return m_parent != null ? m_parent.TransformPoint(m_localPosition) : m_localPosition; }
            set { m_localPosition = m_parent != null ? m_parent.InverseTransformPoint(value) : value; }
        }
        internal Vector3 lossyScale
        {
            get
            {
                Vector3 ps = m_parent != null ? m_parent.lossyScale : Vector3.one;
                return new Vector3(ps.x * m_localScale.x, ps.y * m_localScale.y, ps.z * m_localScale.z);
            }
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = Rotate(new Vector3(p.x * m_localScale.x, p.y * m_localScale.y, p.z * m_localScale.z), m_localEulerAngles.z) + m_localPosition;
            return m_parent != null ? m_parent.TransformPoint(v) : v;
        }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = (m_parent != null ? m_parent.InverseTransformPoint(p) : p) - m_localPosition;
            v = Rotate(v, -m_localEulerAngles.z);
            return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
        }

        float WorldRotationZ() { return m_localEulerAngles.z + (m_parent != null ? m_parent.WorldRotationZ() : 0f); }
        static Vector3 Rotate(Vector3 v, float degrees)
        {
            if (degrees == 0f) return v;
            double r = degrees * System.Math.PI / 180.0, c = System.Math.Cos(r), s = System.Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
        #endregion

        // Instantiate's copy of the local values
        internal virtual void CopyFrom(Transform source)
        {
            m_localPosition = source.m_localPosition;
            m_localEulerAngles = source.m_localEulerAngles;
            m_localScale = source.m_localScale;
        }
    }
}
