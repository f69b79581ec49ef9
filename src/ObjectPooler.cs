/*
 * Keeps a fixed set of inactive copies of one prefab for reuse. Start builds amountToPool
 * instances, each linked back to this pooler through its PooledObject component. GetPooledObject
 * hands out the first instance not active in the hierarchy. The pool never grows, so when every
 * object is active it returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour
{

    public List<GameObject> pooledObjects;

    public GameObject objectToPool;

    public int amountToPool;

    // Start is called before the first frame update
    void Start()
    {
        pooledObjects = new List<GameObject>();
        GeneratePool();
    }

    private void GeneratePool()
    {
        for (int i = 0; i < amountToPool; i++)
        {
            GameObject obj = Instantiate(objectToPool);
            PooledObject pooledObject = obj.GetComponent<PooledObject>();
            if (pooledObject != null)
            {
                pooledObject.pool = this;
            }
            else
            {
                // A prefab without PooledObject stops generation with an exception; instances made
                // before that point stay in the list.
                throw new System.Exception("object added to pool needs PooledObject component");
            }

            pooledObjects.Add(obj);
            obj.SetActive(false);
        }
    }

    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            // The caller must activate the returned object; until it does, repeated calls return
            // the same instance.
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        return null;
    }
}
