/*
 * Detaches the object when it is enabled and, if the timeout is positive, deactivates it after
 * that many seconds; on disable it goes back under the pool.
 */
using UnityEngine;

public class PooledObject : MonoBehaviour
{

    public ObjectPooler pool;

    [SerializeField] float m_TimeOut = 1;

    protected virtual void OnEnable()
    {
        transform.parent = null;

        if (m_TimeOut > 0)
        {
            Invoke(nameof(DestroyNow), m_TimeOut);
        }
    }

    protected virtual void OnDisable()
    {
        // The pool must be assigned before the object is disabled.
        transform.SetParent(pool.transform);
    }

    void DestroyNow()
    {
        gameObject.SetActive(false);
    }
}
