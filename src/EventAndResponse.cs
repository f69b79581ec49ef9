using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Pairs a GameEvent with the response an EventListener runs when it is raised.
/// </summary>
[System.Serializable]
public class EventAndResponse
{
    public GameEvent gameEvent;
    public UnityEvent response;

    public void EventRaised()
    {
        response.Invoke();
    }
}
