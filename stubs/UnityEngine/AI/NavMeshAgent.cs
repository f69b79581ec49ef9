// Stand-in for UnityEngine.AI: NavMeshAgent, keeps isStopped; never moves (velocity zero).
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        [field: System.NonSerialized] public bool isStopped { get; set; }

        /// <summary>Always zero: nothing moves agents here.</summary>
        public Vector3 velocity => Vector3.zero;
    }
}
