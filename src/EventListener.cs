/*
 * While enabled, subscribes to the GameEvent of every entry in its list, and unsubscribes when
 * disabled. When an event is raised, it runs the response of each entry that matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EventListener : MonoBehaviour
{
    public List<EventAndResponse> eventAndResponses = new List<EventAndResponse>();

    void OnEnable()
    {
        if(eventAndResponses.Count >= 1)
        {
            foreach (EventAndResponse item in eventAndResponses)
            {
                item.gameEvent.Register(this);
            }
        }
    }

    void OnDisable()
    {
        if(eventAndResponses.Count >= 1)
        {
            foreach (EventAndResponse item in eventAndResponses)
            {
                item.gameEvent.DeRegister(this);
            }
        }
    }

    [ContextMenu("Raise Events")]
    public void OnEventRaised(GameEvent passedEvent)
    {
        // Walks the list backwards and runs every matching entry, so an event listed twice fires
        // both responses, the last one first.
        for (int i = eventAndResponses.Count - 1; i >= 0; i--)
        {
            if (passedEvent == eventAndResponses[i].gameEvent)
            {
                eventAndResponses[i].EventRaised();
            }
        }
    }
}
