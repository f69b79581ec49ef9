/*
 * Base for pickups: when a collider tagged Player enters the trigger, calls the OnPickup hook that
 * subclasses override.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class BasePickup : MonoBehaviour
{
    Collider col;
    Collider trigger;
    void Start()
    {
        trigger = GetComponentInChildren<Collider>();
    }

    protected virtual void OnPickup()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            OnPickup();
        }

    }
}
