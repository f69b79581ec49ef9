/*
 * Base for projectiles: it holds speed, the firing GameObject and an impact prefab, and caches the
 * required Rigidbody in Start. Launch does nothing unless a subclass overrides it.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Projectile : MonoBehaviour
{
    public float speed;

    protected Rigidbody rb;

    public GameObject owner;

    public GameObject impactPrefab;

    protected virtual void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    public virtual void Launch()
    {
        
    }
}
