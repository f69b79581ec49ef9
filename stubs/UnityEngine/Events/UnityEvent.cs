// Stand-in for UnityEngine.Events: UnityEvent, a list of listeners invoked in order, and UnityEvent<T0>.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        // Serialized, so Instantiate gives the copy the listeners the host set (as inspector-set calls are copied).
        [SerializeField] private List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Listeners.Add(call);

        public void RemoveListener(UnityAction call) => m_Listeners.Remove(call);

        /// <summary>Calls each listener registered when Invoke starts, in order (an exception goes to the caller, as in Unity).</summary>
        public void Invoke()
        {
            foreach (UnityAction call in m_Listeners.ToArray())
            {
                call();
            }
        }
    }

    // Only a base class for src's typed responses; nothing adds listeners to one or invokes it.
    [Serializable]
    public class UnityEvent<T0>
    {
    }
}
