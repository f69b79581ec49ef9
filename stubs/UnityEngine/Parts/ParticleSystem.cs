// Stand-in for UnityEngine: ParticleSystem, keeps whether it is playing (emits nothing).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [System.NonSerialized] private bool playing;

        /// <summary>Playing only while its object is active.</summary>
        public bool isPlaying => playing && gameObject.activeInHierarchy;

        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }
}
