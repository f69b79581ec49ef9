// Stand-in for UnityEngine: Collider, the base of every collider; world bounds are an axis-aligned box.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private bool m_IsTrigger;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

        // The Rigidbody on this object or the nearest parent.
        public Rigidbody attachedRigidbody => FindUp<Rigidbody>(transform);

        // World-space axis-aligned bounds (rotation turns the local box; the result encloses it).
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 scale = t.lossyScale;
                Vector3 absScale = new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z));
                Quaternion rot = t.rotation;
                Vector3 center = t.position + rot * Vector3.Scale(LocalCenter, scale);
                Vector3 e = LocalExtents(absScale);
                Vector3 ax = rot * new Vector3(e.x, 0f, 0f);
                Vector3 ay = rot * new Vector3(0f, e.y, 0f);
                Vector3 az = rot * new Vector3(0f, 0f, e.z);
                Vector3 ext = new Vector3(
                    Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(center, ext * 2f);
            }
        }

        public virtual Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);

        // Shape data for subclasses: local center and world-scaled half extents.
        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 LocalExtents(Vector3 absScale) => Vector3.zero;

        // Takes part in physics: not destroyed, enabled, and its object active.
        internal bool Participates => this != null && m_Enabled && gameObject.activeInHierarchy;

        internal static T FindUp<T>(Transform t) where T : Component
        {
            while (t != null)
            {
                T c = t.GetComponent<T>();
                if (c != null) return c;
                t = t.parent;
            }
            return null;
        }

        // Half extents of a capsule along axis (0 = X, 1 = Y, 2 = Z).
        internal static Vector3 CapsuleExtents(float radius, float height, int axis, Vector3 s)
        {
            float r, h;
            if (axis == 0) { r = radius * Math.Max(s.y, s.z); h = height * s.x; }
            else if (axis == 2) { r = radius * Math.Max(s.x, s.y); h = height * s.z; }
            else { r = radius * Math.Max(s.x, s.z); h = height * s.y; }
            float half = Math.Max(h * 0.5f, r);
            if (axis == 0) return new Vector3(half, r, r);
            if (axis == 2) return new Vector3(r, r, half);
            return new Vector3(r, half, r);
        }
    }
}
