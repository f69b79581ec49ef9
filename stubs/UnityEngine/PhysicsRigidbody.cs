// Stand-in for UnityEngine: Rigidbody, a body whose velocity the physics step integrates.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [SerializeField] private float m_Mass = 1f;
        [SerializeField] private bool m_UseGravity = true;
        [SerializeField] private bool m_IsKinematic;

        [System.NonSerialized] internal Vector3? m_MoveTarget;

        public float mass { get { return m_Mass; } set { m_Mass = value; } }
        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
        [field: System.NonSerialized] public Vector3 velocity { get; set; }

        // Applied at the next physics step.
        public void MovePosition(Vector3 position)
        {
            m_MoveTarget = position;
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (m_IsKinematic) return;
            velocity += force / m_Mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1f);
        }

        // Only the linear part: the body does not rotate.
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
        }
    }
}
