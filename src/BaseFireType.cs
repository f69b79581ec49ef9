/*
 * Shared base for the weapon fire modes. Awake finds the BaseWeapon on the same GameObject, and
 * subclasses get helpers to spawn a projectile, cast a spread hitscan ray from the main camera and
 * play a random fire clip. The three Attempt methods do nothing here and are overridden per fire
 * mode, which read weapon values through owner.
 */
using UnityEngine;

public class BaseFireType : MonoBehaviour
{
    protected BaseWeapon owner;

    [SerializeField] protected float fireTimer;

    [SerializeField] protected bool projectileBased;
    [SerializeField] protected bool hasMuzzleFlash;
   
    public GameObject bulletImpactPrefab;   
    public LayerMask hitscanLayerMask;

    public WeaponData data { get { return owner.data; } }

    private void Awake()
    {
        owner = GetComponent<BaseWeapon>();
    }

    public virtual void AttemptSingleFire()
    {

    }

    public virtual void AttemptHoldFire()
    {

    }

    public virtual void AttemptReleaseFire()
    {

    }

    protected void FireProjectileShot()
    {
        Vector3 pos = owner.projectilePoint.transform.position;
        Quaternion rot = owner.projectilePoint.transform.rotation;

        Projectile spawnedProj = Instantiate(owner.projectilePrefab, pos, rot).GetComponent<Projectile>();
        spawnedProj.owner = gameObject;
        spawnedProj.Launch();
    }

    protected void FireHitscanShot()
    {
        // Hitscan shots start at the main camera, not at the weapon, and use spreadX from the
        // weapon data.
        Vector3 shotDirection = AddSpread(Camera.main.transform.forward, data.spreadX);

        Ray ray = new Ray(Camera.main.transform.position, shotDirection);

        Debug.DrawRay(ray.origin, ray.direction * Mathf.Infinity, Color.red, 1.0f);

        if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, hitscanLayerMask))
        {
            Debug.Log("Fired and hit " + hit.collider.gameObject.name);

            // An impact object is spawned for any hit on the mask, but damage is dealt only when
            // the collider is tagged Enemy, which must then carry an Enemy component.
            BulletImpact bullet = Instantiate(bulletImpactPrefab).GetComponent<BulletImpact>();
            bullet.hitCollider = hit.collider;
            bullet.position = hit.point;

            if (hit.collider.CompareTag("Enemy"))
            {
                Damage dmg = new Damage(gameObject, owner.damage);

                hit.collider.GetComponent<Enemy>().TakeDamage(dmg);
            }
        }
    }

    protected Vector3 AddSpread(Vector3 shotVector, float spreadAmount)
    {
        // insideUnitCircle gives a Vector2 that becomes a Vector3 with z 0. Crossing it with the
        // shot vector gives an offset perpendicular to the shot. For a unit forward vector and
        // spreadAmount 0.1, the offset is at most 0.1 long, about 5.7 degrees. Ray normalizes the
        // summed direction.
        Vector3 randomVector = Random.insideUnitCircle;

        randomVector = Vector3.Cross(shotVector, randomVector);
        randomVector *= Random.Range(0.0f, spreadAmount);

        return shotVector + randomVector;
    }

    protected void PlayFireSFX()
    {
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length -
        // 1.
        int clipIndex = Random.Range(0, owner.fireSFX.Length);

        owner.audio.PlayOneShot(owner.fireSFX[clipIndex]);
    }
}
