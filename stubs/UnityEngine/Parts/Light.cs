// Stand-in for UnityEngine: Light, keeps its intensity (lights nothing).
namespace UnityEngine
{
    public class Light : Behaviour
    {
        [SerializeField] private float m_Intensity = 1f;

        public float intensity { get => m_Intensity; set => m_Intensity = value; }
    }
}
