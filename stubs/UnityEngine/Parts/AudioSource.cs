// Stand-in for UnityEngine: AudioSource, keeps what is playing and for how long (plays no sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour, IStepped
    {
        /// <summary>Host side: one sound a player would hear now.</summary>
        public class Sound
        {
            public AudioClip clip;
            /// <summary>The source playing it, or null for PlayClipAtPoint.</summary>
            public AudioSource source;
            /// <summary>Where a PlayClipAtPoint sound plays.</summary>
            public Vector3 position;
            public bool loop;
            /// <summary>Seconds left of a one-shot.</summary>
            public float remaining;
            public bool oneShot;

            public override string ToString() =>
                (clip != null ? clip.name : "?") + (loop ? " (loop)" : "") +
                (source != null ? " from " + source.gameObject.name : " at " + position);
        }

        private static readonly List<Sound> pointSounds = new List<Sound>();

        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private bool m_Loop;

        // Runtime state, not copied by Instantiate.
        [NonSerialized] private bool playing;
        [NonSerialized] private float position;
        [NonSerialized] private readonly List<Sound> oneShots = new List<Sound>();
        [NonSerialized] private AudioClip m_LastOneShot;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool loop { get => m_Loop; set => m_Loop = value; }

        /// <summary>True from Play until the clip's length has passed (always while looping), or Stop.</summary>
        public bool isPlaying => playing && isActiveAndEnabled;

        /// <summary>Host side: the last clip given to PlayOneShot (null clips are not recorded).</summary>
        public AudioClip lastOneShot => m_LastOneShot;

        public void Play()
        {
            if (!isActiveAndEnabled)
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

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null) return;
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            m_LastOneShot = clip;
            oneShots.Add(new Sound { clip = clip, source = this, remaining = clip.length, oneShot = true });
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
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
                if (!s.isActiveAndEnabled) continue;
                if (s.playing) list.Add(new Sound { clip = s.m_Clip, source = s, loop = s.m_Loop });
                list.AddRange(s.oneShots);
            }
            list.AddRange(pointSounds);
            return list;
        }

        void IStepped.Step(float deltaTime)
        {
            if (!isActiveAndEnabled)
            {
                // A disabled or deactivated source stops, as in Unity.
                Stop();
                oneShots.Clear();
                return;
            }
            if (playing)
            {
                if (m_Clip == null) playing = false;
                else
                {
                    position += deltaTime;
                    if (position >= m_Clip.length)
                    {
                        if (m_Loop) position = m_Clip.length > 0f ? position % m_Clip.length : 0f;
                        else { playing = false; position = 0f; }
                    }
                }
            }
            Tick(oneShots, deltaTime);
        }

        // Counts one-shots down and drops those that have ended.
        private static void Tick(List<Sound> sounds, float deltaTime)
        {
            foreach (Sound o in sounds) o.remaining -= deltaTime;
            sounds.RemoveAll(o => o.remaining <= 0f);
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.AnimatorStep += deltaTime => Tick(pointSounds, deltaTime);
            Engine.OnReset += () => pointSounds.Clear();
        }
    }
}
