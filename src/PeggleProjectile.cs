/*
 * Bouncing projectile that moves itself without physics forces. Each frame it raycasts the
 * distance it is about to travel, spawns an impact effect at any hit, damages and passes through
 * enemies, and reflects off other surfaces on the physicsLayers mask. Damage grows with the
 * bounces so far. It destroys itself after travelling range or exceeding maxBounces, and Launch
 * resets both counters.
 */
using UnityEngine;

public class PeggleProjectile : Projectile
{
    public int baseDamage;
    public float damageMultiplierPerBounce;

    public float range;

    public TrailRenderer trail;

    public float travelledDistance;
    public int numBounces;
    public int maxBounces;

    public Vector3 prevPosition;

    public LayerMask physicsLayers;

    public Ray ray;

    public void Start()
    {
        base.Start();
    }

    public override void Launch()
    {
        base.Launch();

        travelledDistance = 0f;
        numBounces = 0;
    }

    public void Update()
    {
        prevPosition = transform.position;

        Vector3 translation = Time.deltaTime * speed * transform.forward;

        ray = new Ray(transform.position, translation);

        // Casting exactly one frame's travel ahead catches surfaces before the move would carry
        // the projectile through them.
        if (Physics.Raycast(ray, out RaycastHit hit, speed * Time.deltaTime, physicsLayers))
        {           
            BulletImpact impact = Instantiate(impactPrefab).GetComponent<BulletImpact>();
            impact.hitCollider = hit.collider;
            impact.position = hit.point;

            if (hit.transform.CompareTag("Enemy"))
            {
                // Damage is baseDamage times (1 + bounces so far): baseDamage 10 after 2 bounces
                // gives 10 + 20 = 30.
                int dmgMult = baseDamage * numBounces;
                int totalDamage = baseDamage + dmgMult;

                Damage dmg = new Damage(gameObject, totalDamage);

                hit.collider.GetComponent<Enemy>().TakeDamage(dmg);

                // Moves on into the enemy, so the next frame's ray starts inside it and does not
                // hit the same enemy again.
                transform.Translate(translation, Space.World);
            }
            else
            {
                // Snapping to the hit point and reflecting forward makes the next frame's ray
                // start at the surface, heading in the bounce direction.
                transform.position = hit.point;
                
                transform.forward = Vector3.Reflect(transform.forward, hit.normal);

                translation = Time.deltaTime * speed * transform.forward;
            }

            // Enemy hits count toward numBounces as well as reflections.
            numBounces++;
        }
        else
        {
            transform.Translate(translation, Space.World);
        }

        // After a reflection only the distance to the hit point is counted for this frame.
        travelledDistance += Vector3.Distance(prevPosition, transform.position);

        // Because the test is greater-than, maxBounces 3 allows a fourth hit before removal.
        if (travelledDistance >= range || numBounces > maxBounces)
        {            
            // Children are detached so they are not destroyed with the projectile.
            transform.DetachChildren();

            Destroy(gameObject);
        }       
    }

    public void OnDrawGizmos()
    {
        // Color takes 0 to 1 for each channel.
        Color c = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));

        Debug.DrawRay(ray.origin, ray.direction * speed * Time.deltaTime, c, 2f);
    }
}
