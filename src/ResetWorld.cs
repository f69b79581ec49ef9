/*
 * Registry of Resettable objects; ResetAll calls OnReset on each one in the order it registered. A
 * duplicate registration, or removal of an object that isn't listed, only writes a log line.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResetWorld : MonoBehaviour
{
    List<Resettable> resettableObjects = new List<Resettable>();

    public void RegisterResettableObject(Resettable r)
    {
        if (!resettableObjects.Contains(r))
        {
            resettableObjects.Add(r);
        }
        else
        {
            Debug.Log("resettableObjects already contains " + r.ToString());
        }
    }

    public void RemoveResettableObject(Resettable r)
    {
        if (resettableObjects.Contains(r))
        {
            resettableObjects.Remove(r);
        }
        else
        {
            Debug.Log("resettableObjects doesn't contain " + r.ToString());
        }
    }

    public void ClearResettableObjects()
    {
        resettableObjects.Clear();
    }

    public void ResetAll()
    {
        // Count is read on every pass, so an OnReset that adds or removes entries changes what
        // this loop visits.
        for (int i = 0; i < resettableObjects.Count; i++)
        {
            resettableObjects[i].OnReset();
        }
    }

}
