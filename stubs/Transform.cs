// Stand-in for the Unity engine: position, rotation and hierarchy (no scale).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 m_LocalPosition;
        Quaternion m_LocalRotation = Quaternion.identity;
        Transform m_Parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

        internal Quaternion localRotation { get { return m_LocalRotation; } }

        internal Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 keptPosition = position;
                Quaternion keptRotation = rotation;
                Attach(value, m_LocalPosition, m_LocalRotation);
                position = keptPosition;
                rotation = keptRotation;
                gameObject.Refresh(true);
            }
        }

        internal void Attach(Transform newParent, Vector3 local, Quaternion localRotation)
        {
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = newParent;
            if (newParent != null) newParent.children.Add(this);
            m_LocalPosition = local;
            m_LocalRotation = localRotation;
        }

        /// <summary>
        /// Only a direct child with exactly this name matches, whereas Unity also accepts a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 forward = worldPosition - position;
            if (forward.magnitude > 0f) rotation = Quaternion.LookRotation(forward);
        }

        /// <summary>
        /// No scale enters here, whereas Unity's TransformPoint also scales the point.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }
}
