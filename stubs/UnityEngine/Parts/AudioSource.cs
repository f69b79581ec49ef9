// Stand-in for UnityEngine: AudioSource, keeps what is playing and for how long (plays no sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        /// <summary>Host side: one sound a player would hear now.</summary>
        public class Sound
        {
            public AudioClip clip;
            /// <summary>The source playing it, or null for PlayClipAtPoint.</summary>
            public AudioSource source;
            public Vector3 position;
            public bool loop;
            /// <summary>Seconds left (infinity while looping).</summary>
            public float remaining;
            public bool oneShot;

            public override string ToString() =>
                (clip != null ? clip.name : "?") + (loop ? " (loop)" : "") +
                (source != null ? " from " + source.gameObject.name : " at " + position);
        }

        private static readonly List<Sound> pointSounds = new List<Sound>();

        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Pitch = 1f;
        [SerializeField] private bool m_Loop;

        // Runtime state, not copied by Instantiate.
        [NonSerialized] private bool playing;
        [NonSerialized] private float position;
        [NonSerialized] private readonly List<Sound> oneShots = new List<Sound>();
        [NonSerialized] private AudioClip m_LastOneShot;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float pitch { get => m_Pitch; set => m_Pitch = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }

        /// <summary>True from Play until the clip's length has passed (always while looping), or Stop.</summary>
        public bool isPlaying => playing && Active;

        /// <summary>Host side: the last clip given to PlayOneShot (null clips are not recorded).</summary>
        public AudioClip lastOneShot => m_LastOneShot;

        private bool Active => enabled && gameObject.activeInHierarchy;

        public void Play()
        {
            if (!Active)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            position = 0f;
            playing = m_Clip != null;
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            if (!Active)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            m_LastOneShot = clip;
            oneShots.Add(new Sound { clip = clip, source = this, remaining = clip.length, oneShot = true });
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayClipAtPoint(clip, position, 1f);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            pointSounds.Add(new Sound { clip = clip, position = position, remaining = clip.length, oneShot = true });
        }

        /// <summary>Host side: every sound playing now: each active source's clip and one-shots, then PlayClipAtPoint sounds.</summary>
        public static List<Sound> Audible()
        {
            var list = new List<Sound>();
            foreach (AudioSource s in Engine.Live<AudioSource>())
            {
                if (s == null || !s.Active) continue;
                if (s.playing)
                {
                    list.Add(new Sound
                    {
                        clip = s.m_Clip, source = s, position = s.transform.position, loop = s.m_Loop,
                        remaining = s.m_Loop ? float.PositiveInfinity : s.m_Clip.length - s.position,
                    });
                }
                foreach (Sound o in s.oneShots)
                {
                    o.position = s.transform.position;
                    list.Add(o);
                }
            }
            list.AddRange(pointSounds);
            return list;
        }

        private void Step(float deltaTime)
        {
            if (!Active)
            {
                // A disabled or deactivated source stops, as in Unity.
                playing = false;
                position = 0f;
                oneShots.Clear();
                return;
            }
            float advance = deltaTime * Mathf.Abs(m_Pitch);
            if (playing)
            {
                if (m_Clip == null) playing = false;
                else
                {
                    position += advance;
                    if (position >= m_Clip.length)
                    {
                        if (m_Loop) position = m_Clip.length > 0f ? position % m_Clip.length : 0f;
                        else { playing = false; position = 0f; }
                    }
                }
            }
            for (int i = oneShots.Count - 1; i >= 0; i--)
            {
                oneShots[i].remaining -= advance;
                if (oneShots[i].remaining <= 0f) oneShots.RemoveAt(i);
            }
        }

        #pragma warning disable CA2255 // a library registering its engine hooks
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.AnimatorStep += deltaTime =>
            {
                foreach (AudioSource s in new List<AudioSource>(Engine.Live<AudioSource>()))
                {
                    if (s != null) s.Step(deltaTime);
                }
                for (int i = pointSounds.Count - 1; i >= 0; i--)
                {
                    pointSounds[i].remaining -= deltaTime;
                    if (pointSounds[i].remaining <= 0f) pointSounds.RemoveAt(i);
                }
            };
            Engine.OnReset += () => pointSounds.Clear();
        }
    }
}
