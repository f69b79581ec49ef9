using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An event asset; raising it tells every registered EventListener.
/// </summary>
[CreateAssetMenu(menuName = "Game Event")]
public class GameEvent : ScriptableObject
{
    private List<EventListener> listeners = new List<EventListener>();

    public void Raise()
    {
        // Going backward lets a listener deregister itself while responding.
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            listeners[i].OnEventRaised(this);
        }
    }

    public void Register(EventListener listener)
    {
        listeners.Add(listener);
    }

    public void DeRegister(EventListener listener)
    {
        listeners.Remove(listener);
    }
}
