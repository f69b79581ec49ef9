// Stand-in for UnityEngine: CapsuleCollider (center, radius, height, direction 0 = X, 1 = Y, 2 = Z).
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 2f;
        [SerializeField] private int m_Direction = 1;

        /// <summary>
        /// Unlike Unity, this stub has no center or direction properties.
        /// </summary>
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }

        internal override Vector3 LocalCenter => m_Center;
        internal override Vector3 LocalExtents(Vector3 s) => CapsuleExtents(m_Radius, m_Height, m_Direction, s);
    }
}
