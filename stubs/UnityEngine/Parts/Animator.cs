// Stand-in for UnityEngine: Animator, plays host-given clips (name, length, events) with triggers and parameters.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>A clip as the host describes it.</summary>
        [Serializable]
        public class Clip
        {
            public string name = "";
            public float length;
            public List<AnimationEvent> events = new List<AnimationEvent>();
        }

        /// <summary>Which state a trigger starts.</summary>
        [Serializable]
        public class TriggerLink
        {
            public string trigger = "";
            public string state = "";
        }

        // Serialized, so Instantiate gives the copy the same clips and triggers.
        [SerializeField] private List<Clip> m_Clips = new List<Clip>();
        [SerializeField] private List<TriggerLink> m_Triggers = new List<TriggerLink>();

        // Runtime state, not copied by Instantiate: a copy starts in the default state with no parameters.
        [NonSerialized] private Clip current;
        [NonSerialized] private float time;
        [NonSerialized] private int nextEvent;
        [NonSerialized] private List<AnimationEvent> currentEvents = new List<AnimationEvent>();
        [NonSerialized] private int generation;
        [NonSerialized] private bool dormant = true;
        [NonSerialized] private float m_Speed = 1f;
        [NonSerialized] private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonSerialized] private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        [NonSerialized] private readonly HashSet<string> pendingTriggers = new HashSet<string>();

        // ---- host side ----

        /// <summary>Host side: adds a state with its clip length and events; the first state added is the default.</summary>
        public void AddState(string state, float length, params AnimationEvent[] events)
        {
            var clip = new Clip { name = state, length = length };
            if (events != null) clip.events.AddRange(events);
            m_Clips.Add(clip);
            if (!dormant && current == null) StartState(clip);
        }

        /// <summary>Host side: SetTrigger(trigger) starts this state.</summary>
        public void AddTrigger(string trigger, string state)
        {
            m_Triggers.Add(new TriggerLink { trigger = trigger, state = state });
        }

        /// <summary>Host side: the current state's name (null when there are no states).</summary>
        public string CurrentState { get { Ready(); return current?.name; } }

        // ---- Unity API ----

        public float speed
        {
            get => m_Speed;
            set => m_Speed = value;
        }

        public void SetTrigger(string name)
        {
            if (!Ready()) return;
            TriggerLink link = m_Triggers.Find(t => t.trigger == name);
            Clip clip = link == null ? null : FindClip(link.state);
            if (clip != null) StartState(clip);
            else pendingTriggers.Add(name);
        }

        /// <summary>Starts the state; a state that is already playing goes on from where it is.</summary>
        public void Play(string stateName)
        {
            if (!Ready()) return;
            Clip clip = FindClip(stateName);
            if (clip == null)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName);
                return;
            }
            if (clip != current) StartState(clip);
        }

        public void SetBool(string name, bool value) { if (Ready()) bools[name] = value; }
        public bool GetBool(string name) { Ready(); return bools.TryGetValue(name, out bool v) && v; }
        public void SetFloat(string name, float value) { if (Ready()) floats[name] = value; }
        public float GetFloat(string name) { Ready(); return floats.TryGetValue(name, out float v) ? v : 0f; }
        public void SetInteger(string name, int value) { if (Ready()) ints[name] = value; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Ready();
            return new AnimatorStateInfo(current?.name);
        }

        /// <summary>Back to the default state at time 0, with every parameter cleared.</summary>
        public void Rebind()
        {
            ResetToDefault();
        }

        // ---- stepping ----

        // An Animator works only while enabled on an active object; when it comes back after being
        // off, it starts over in the default state with its parameters reset, as Unity's does.
        private bool Ready()
        {
            if (!(enabled && gameObject.activeInHierarchy))
            {
                dormant = true;
                return false;
            }
            if (dormant)
            {
                dormant = false;
                ResetToDefault();
            }
            return true;
        }

        private void ResetToDefault()
        {
            bools.Clear();
            floats.Clear();
            ints.Clear();
            pendingTriggers.Clear();
            current = null;
            if (m_Clips.Count > 0) StartState(m_Clips[0]);
            else generation++;
        }

        private Clip FindClip(string name) => m_Clips.Find(c => c.name == name);

        private void StartState(Clip clip)
        {
            generation++;
            current = clip;
            time = 0f;
            nextEvent = 0;
            currentEvents = new List<AnimationEvent>(clip.events);
            currentEvents.Sort((a, b) => a.time.CompareTo(b.time));
        }

        private void Step(float deltaTime)
        {
            if (!Ready() || current == null) return;
            float advance = deltaTime * m_Speed;
            if (advance <= 0f) return; // speed 0 (or a paused game) holds the clip where it is

            time += advance;
            int startedIn = generation;

            // Events whose time has been reached, in time order; one may change the state.
            while (nextEvent < currentEvents.Count && currentEvents[nextEvent].time <= time)
            {
                AnimationEvent ev = currentEvents[nextEvent++];
                if (!string.IsNullOrEmpty(ev.functionName)) Engine.Send(gameObject, ev.functionName);
                if (this == null || generation != startedIn || !(enabled && gameObject.activeInHierarchy)) return;
            }

            if (time >= current.length)
            {
                // The default state loops (one of no length just stays); any other state returns
                // to the default at its end.
                Clip def = m_Clips.Count > 0 ? m_Clips[0] : null;
                if (def != null && (current != def || def.length > 0f)) StartState(def);
            }
        }

        #pragma warning disable CA2255 // a library registering its engine hooks
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.AnimatorStep += deltaTime =>
            {
                foreach (Animator animator in new List<Animator>(Engine.Live<Animator>()))
                {
                    if (animator != null) animator.Step(deltaTime);
                }
            };
        }
    }
}
