// Stand-in for UnityEngine: AudioClip, a sound asset with a name and a length in seconds (no samples).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] private float m_Length;

        /// <summary>Host side: a placeholder clip of the given length.</summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            m_Length = length;
        }

        public float length => m_Length;
    }
}
