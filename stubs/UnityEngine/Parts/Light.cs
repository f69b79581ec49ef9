// Stand-in for UnityEngine: Light, keeps intensity, range and colour (lights nothing).
namespace UnityEngine
{
    public class Light : Behaviour
    {
        [SerializeField] private float m_Intensity = 1f;
        [SerializeField] private float m_Range = 10f;
        [SerializeField] private Color m_Color = Color.white;

        public float intensity { get => m_Intensity; set => m_Intensity = value; }
        public float range { get => m_Range; set => m_Range = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }
}
