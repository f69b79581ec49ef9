using System.Collections.Generic;
using UnityEngine;

public class SimpleObjectPool : MonoBehaviour
{
    public GameObject prefab;
    /// <summary>
    /// Holds only disabled instances that were spawned by this pool and parked under its transform.
    /// </summary>
    Stack<GameObject> inactiveInstances = new Stack<GameObject>();

    /// <summary>
    /// Reuses the most recently returned instance. When the stack is empty a new one is created, so
    /// the pool has no upper size.
    /// </summary>
    public GameObject GetObject()
    {
        GameObject spawnedGameObject;

        // If there are any inactive instances available...
        if (inactiveInstances.Count > 0)
        {
            // .. remove it from the stack...
            spawnedGameObject = inactiveInstances.Pop();
        }
        else
        {
            // .. otherwise create a new one.
            spawnedGameObject = Instantiate(prefab);

            // Add the "SimplePooledObject" component, so we
            // know where to return it to later.
            spawnedGameObject.AddComponent<SimplePooledObject>().pool = this;
        }

        // Put the object at the root of the hierarchy,
        // so the position isn't affected by any parent.
        spawnedGameObject.transform.SetParent(null);

        // Finally enable the object (it will be disabled if it was in the stack)
        spawnedGameObject.SetActive(true);
        return spawnedGameObject;
    }

    /// <summary>
    /// Objects spawned by a different pool, or by no pool, are destroyed rather than stored.
    /// </summary>
    public void ReturnObject(GameObject toReturn)
    {
        // The SimplePooledObject marker is how this pool recognises objects it spawned.
        SimplePooledObject pooledObject = toReturn.GetComponent<SimplePooledObject>();

        // If it has a pool, and the pool is us, then return it to the stack.
        // Otherwise, it's not ours, so just destroy it.
        if (pooledObject != null && pooledObject.pool == this)
        {
            // Attach the object to this gameobject, keeps the hierarchy tidy.
            toReturn.transform.SetParent(transform);

            // Disable the object.
            toReturn.SetActive(false);

            // Add it to the stack.
            inactiveInstances.Push(toReturn);
        }
        else
        {
            Debug.LogWarning(toReturn.name + " was returned to a pool it wasn't spawned from! Destroying.");
            Destroy(toReturn);
        }
    }
}
