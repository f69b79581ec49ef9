// Stand-in for UnityEngine.AI: NavMeshAgent, keeps its settings and destination; never moves (velocity zero).
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        [SerializeField] private float m_Speed = 3.5f;

        [System.NonSerialized] private bool stopped;
        [System.NonSerialized] private Vector3 target;

        public bool isStopped { get => stopped; set => stopped = value; }
        public float speed { get => m_Speed; set => m_Speed = value; }

        /// <summary>Always zero: nothing moves agents here.</summary>
        public Vector3 velocity => Vector3.zero;

        public Vector3 destination { get => target; set => target = value; }
    }
}
