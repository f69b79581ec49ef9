// Stand-in for UnityEngine.Video: VideoPlayer, keeps whether it plays; raises loopPointReached at the end of a host-given length.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        /// <summary>Host side: the video's length in seconds; 0 plays until Stop.</summary>
        public float length;

        [System.NonSerialized] private bool playing;
        [System.NonSerialized] private float position;

        public bool isPlaying => playing && enabled && gameObject.activeInHierarchy;

        public void Play()
        {
            if (!(enabled && gameObject.activeInHierarchy)) return;
            playing = true;
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }

        private void Step(float deltaTime)
        {
            if (!(enabled && gameObject.activeInHierarchy))
            {
                playing = false;
                return;
            }
            if (!playing || length <= 0f) return;
            position += deltaTime;
            if (position < length) return;
            position = 0f;
            playing = false;
            loopPointReached?.Invoke(this);
        }

        #pragma warning disable CA2255 // a library registering its engine hooks
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.AnimatorStep += deltaTime =>
            {
                foreach (VideoPlayer v in new List<VideoPlayer>(Engine.Live<VideoPlayer>()))
                {
                    if (v != null) v.Step(deltaTime);
                }
            };
        }
    }
}
