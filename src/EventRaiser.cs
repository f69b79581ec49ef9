/*
 * Inspector-callable hook that raises its assigned GameEvent, or logs the object's name when none
 * is assigned.
 */
using UnityEngine;

public class EventRaiser : MonoBehaviour
{
    public GameEvent eventToRaise;

    // To be used in the inspector
    public void RaiseEvent()
    {
        if(eventToRaise == null)
        {
            Debug.Log("Event was not set for Event Raiser on GameObject named:" + gameObject.name);
            return;
        }

        eventToRaise.Raise();
    }
}
