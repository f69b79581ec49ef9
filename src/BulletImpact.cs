/*
 * Spawns a particle effect where something was hit, then removes itself. On Start it reads the tag
 * of hitCollider, picks blood or spark, instantiates that prefab at position and destroys its own
 * object. Both hitCollider and position must be set before Start runs, because Start reads them.
 */
using UnityEngine;

public class BulletImpact : MonoBehaviour
{

    public GameObject bloodImpactPrefab;
    public GameObject sparkImpactPrefab;

    public ImpactType impactType;

    public Collider hitCollider;

    public Vector3 position;

    public enum ImpactType
    {
        Blood,
        Spark,
        Water,
        None
    }



    void Start()
    {
        impactType = GetImpactType();

        SpawnParticleSystem(impactType);
    }

    private ImpactType GetImpactType()
    {
        string tag = hitCollider.tag;
        // Only the Enemy tag maps to Blood; any other tag, including an untagged collider, falls
        // back to Spark, so Water and None are never chosen here.
        switch (tag)
        {
            case "Enemy": return ImpactType.Blood;
            default: return ImpactType.Spark;
        }
    }

    private void SpawnParticleSystem(ImpactType type)
    {
        switch(type)
        {
            case ImpactType.Blood: 
                {

                    // With the debug blood toggle on, enemy hits use the spark prefab instead.
                    if (GameController.Instance.debug.disableBlood)
                        Instantiate(sparkImpactPrefab, position, Quaternion.identity);
                    else
                        Instantiate(bloodImpactPrefab, position, Quaternion.identity);
                    break;
                }
            default: Instantiate(sparkImpactPrefab, position, Quaternion.identity); break;
           
        }

        Destroy(gameObject);
    }
}
