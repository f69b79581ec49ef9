/*
 * Damage that hits everything inside a sphere at once. ApplyDamage gathers every collider within
 * radius of center and stops if any of them is tagged Shield. Otherwise it passes itself to the
 * Enemy or PlayerStats component of each Enemy- or Player-tagged collider.
 */
using UnityEngine;

public class InstantSplashDamage : Damage
{
    
    [SerializeField] private Vector3 center;
    [SerializeField] private float radius;

    public InstantSplashDamage(GameObject origin, int amount, Vector3 center, float radius) : base(origin, amount)
    {
        this.center = center;
        this.radius = radius;

    }

    public override void ApplyDamage()
    {
        //Take the center position and check 
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        //to.. see if there is a shied
        for (int i = 0; i < hitColliders.Length; i++)
        {
            // A single shield anywhere in the sphere blocks the damage for every target, not only
            // targets behind it.
            if (hitColliders[i].CompareTag("Shield"))
            {
                Debug.Log("blocked by shield!");
                return;
                
            }
        }
        for (int i = 0; i < hitColliders.Length; i++)
        {


            // The Enemy and PlayerStats components are read from the hit collider's own object;
            // colliders with other tags are skipped.
            if (hitColliders[i].CompareTag("Enemy"))
            {
                //if there is no shield, damage!
                hitColliders[i].GetComponent<Enemy>().TakeDamage(this);
            }
            else if (hitColliders[i].CompareTag("Player"))
            {
                hitColliders[i].GetComponent<PlayerStats>().TakeDamage(this);
            }
        }
    }

}
