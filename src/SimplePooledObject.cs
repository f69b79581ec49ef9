/*
 * Tags a spawned object with the pool that created it, which ReturnObject checks.
 */
using UnityEngine;

public class SimplePooledObject : MonoBehaviour
{
    public SimpleObjectPool pool;
}
