// Stand-in for UnityEngine: Animator, plays host-given clips (name, length, events) with triggers and parameters.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour, IStepped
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
        [NonSerialized] private int generation;
        [NonSerialized] private bool dormant = true;
        [NonSerialized] private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonSerialized] private readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        // ---- host side ----

        /// <summary>Host side: adds a state with its clip length and events; the first state added is the default.</summary>
        public void AddState(string state, float length, params AnimationEvent[] events)
        {
            var clip = new Clip { name = state, length = length, events = new List<AnimationEvent>(events) };
            clip.events.Sort((a, b) => a.time.CompareTo(b.time));
            m_Clips.Add(clip);
        }

        /// <summary>Host side: SetTrigger(trigger) starts this state.</summary>
        public void AddTrigger(string trigger, string state)
        {
            m_Triggers.Add(new TriggerLink { trigger = trigger, state = state });
        }

        // ---- Unity API ----

        [field: NonSerialized] public float speed { get; set; } = 1f;

        public void SetTrigger(string name)
        {
            if (!Ready()) return;
            TriggerLink link = m_Triggers.Find(t => t.trigger == name);
            Clip clip = link == null ? null : FindClip(link.state);
            if (clip != null) StartState(clip);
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
        public void SetInteger(string name, int value) { if (Ready()) ints[name] = value; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Ready();
            return new AnimatorStateInfo(current?.name);
        }

        /// <summary>Back to the default state at time 0, with every parameter cleared.</summary>
        public void Rebind()
        {
            bools.Clear();
            floats.Clear();
            ints.Clear();
            current = null;
            if (m_Clips.Count > 0) StartState(m_Clips[0]);
        }

        // ---- stepping ----

        // An Animator works only while enabled on an active object; when it comes back after being
        // off, it starts over in the default state with its parameters reset, as Unity's does.
        private bool Ready()
        {
            if (!isActiveAndEnabled)
            {
                dormant = true;
                return false;
            }
            if (dormant)
            {
                dormant = false;
                Rebind();
            }
            return true;
        }

        private Clip FindClip(string name) => m_Clips.Find(c => c.name == name);

        private void StartState(Clip clip)
        {
            generation++;
            current = clip;
            time = 0f;
            nextEvent = 0;
        }

        void IStepped.Step(float deltaTime)
        {
            if (!Ready() || current == null) return;
            float advance = deltaTime * speed;
            if (advance <= 0f) return; // speed 0 (or a paused game) holds the clip where it is

            time += advance;
            int startedIn = generation;

            // Events whose time has been reached, in time order; one may change the state.
            while (nextEvent < current.events.Count && current.events[nextEvent].time <= time)
            {
                Engine.Send(gameObject, current.events[nextEvent++].functionName);
                if (generation != startedIn || !isActiveAndEnabled) return;
            }

            if (time >= current.length)
            {
                // The default state loops (one of no length just stays); any other state returns
                // to the default at its end.
                Clip def = m_Clips[0];
                if (current != def || def.length > 0f) StartState(def);
            }
        }
    }
}
