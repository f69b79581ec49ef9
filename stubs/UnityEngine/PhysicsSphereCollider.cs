// Stand-in for UnityEngine: SphereCollider (center, radius).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Radius here is the bounds' x half-width, which equals the scaled radius only while
    /// unrotated; Unity uses the sphere's real radius.
    /// </summary>
    public class SphereCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;

        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        internal override Vector3 LocalCenter => m_Center;
        internal override Vector3 LocalExtents(Vector3 s)
        {
            float r = m_Radius * Math.Max(s.x, Math.Max(s.y, s.z));
            return new Vector3(r, r, r);
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Bounds b = bounds;
            Vector3 d = position - b.center;
            float r = b.extents.x;
            return d.magnitude <= r ? position : b.center + d.normalized * r;
        }
    }
}
