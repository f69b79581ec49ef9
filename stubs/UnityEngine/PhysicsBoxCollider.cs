// Stand-in for UnityEngine: BoxCollider (center, size).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        internal override Vector3 LocalCenter => m_Center;
        internal override Vector3 LocalExtents(Vector3 s) => Vector3.Scale(m_Size * 0.5f, s);
    }
}
