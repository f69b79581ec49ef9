// Stand-in for UnityEngine.Video: VideoPlayer, keeps whether it plays; raises loopPointReached at the end of a host-given length.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour, IStepped
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        /// <summary>Host side: the video's length in seconds; 0 plays until Stop.</summary>
        public float length;

        [System.NonSerialized] private bool playing;
        [System.NonSerialized] private float position;

        public bool isPlaying => playing && isActiveAndEnabled;

        public void Play()
        {
            playing = isActiveAndEnabled;
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }

        // Off, it stops, as in Unity.
        void IStepped.Step(float deltaTime)
        {
            if (!isActiveAndEnabled) Stop();
            if (!playing || length <= 0f) return;
            position += deltaTime;
            if (position < length) return;
            Stop();
            loopPointReached?.Invoke(this);
        }
    }
}
