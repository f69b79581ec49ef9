/*
 * Projectile that flies straight under its Rigidbody velocity and damages the player on contact.
 * Contacts with shields or enemy projectiles are ignored. Any other collision spawns an impact
 * effect at the first contact point, and after either outcome the bullet destroys itself.
 */
using UnityEngine;

public class BulletProjectile : Projectile
{
    public int maxDamage;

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

        if (other.collider.CompareTag("Player"))
        {
            Damage dmg = new Damage(gameObject, maxDamage);

            other.collider.GetComponent<PlayerStats>().TakeDamage(dmg);
        }
        else
        {
            BulletImpact impact = Instantiate(impactPrefab).GetComponent<BulletImpact>();
            impact.hitCollider = other.collider;
            impact.position = other.GetContact(0).point;
        }

        Destroy(gameObject);
    }
}
