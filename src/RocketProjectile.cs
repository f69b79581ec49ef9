/*
 * Rocket that flies straight under its Rigidbody velocity and explodes on its first collision with
 * anything but a shield or an enemy projectile. Detonation spawns the explosion effect, applies
 * splash damage around its position and destroys the rocket.
 */
using UnityEngine;

public class RocketProjectile : Projectile
{
    public GameObject explosionPrefab;
    public int maxDamage;
    public float damageRadius;

    public Parryable parryable;

    protected override void Start()
    {
        base.Start();

        rb.velocity = transform.forward * speed;
            
        parryable = GetComponent<Parryable>();
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.collider.CompareTag("Shield") || other.collider.CompareTag("EnemyProjectile"))
        {
            return;
        }

        Detonate();
    }

    private void Detonate()
    {
        Instantiate(explosionPrefab, transform.position, Quaternion.identity);

        // The splash uses maxDamage within damageRadius of where the rocket was when it collided.
        InstantSplashDamage splash = new InstantSplashDamage(gameObject, maxDamage, transform.position, damageRadius);
        splash.ApplyDamage();

        Destroy(gameObject);
    }
}
