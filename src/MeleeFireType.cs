/*
 * Melee fire mode. AttemptSingleFire only starts a swing by picking one of two fire animations and
 * playing a sound. The hit test happens later in CheckHitbox, which WeaponAnimationEvents forwards
 * to. Holding fire repeats swings, limited by the shared fireRate timer.
 */
using UnityEngine;

public class MeleeFireType : BaseFireType
{
    public Vector3 hitBoxHalfSize;
    public Vector3 hitBoxOffset;

    Vector3 hitBoxCenter;

    public AudioClip goreFX;
    public AudioClip thudFX;

    private void Update()
    {
        if (fireTimer < owner.fireRate)
        {
            fireTimer += Time.deltaTime;
        }
    }

    public override void AttemptSingleFire()
    {
        base.AttemptSingleFire();
    
        if (owner.currentState == BaseWeapon.WeaponState.Idle 
            && fireTimer >= owner.fireRate)
        {
            fireTimer = 0f;

            PlayFireSFX();

            owner.currentAmmoInMag--;

            // The integer Random.Range excludes 2, so the animation index is 0 or 1.
            owner.anim.SetInteger("FireAnimation", Random.Range(0, 2));
            owner.anim.SetTrigger("Fire");
        }
    }

    public override void AttemptHoldFire()
    {
        base.AttemptHoldFire();

        AttemptSingleFire();
    }

    public void CheckHitbox()
    {
        // The offset is added in world space, so it does not turn with the weapon, while the box
        // itself uses the weapon's rotation.
        hitBoxCenter = transform.position + hitBoxOffset;

        Collider[] hitColliders = Physics.OverlapBox(hitBoxCenter, hitBoxHalfSize, transform.rotation, hitscanLayerMask);

        // Every overlapped collider on the mask gets its own impact effect and sound, so hitting
        // three objects plays three sounds at once.
        for (int i = 0; i < hitColliders.Length; i++) 
        {
            BulletImpact bullet = Instantiate(bulletImpactPrefab).GetComponent<BulletImpact>();
            bullet.hitCollider = hitColliders[i].GetComponent<Collider>();
            bullet.position = hitColliders[i].ClosestPoint(transform.position);
            
            if (hitColliders[i].transform.CompareTag("Enemy"))
            {
                Damage dmg = new Damage(gameObject, owner.damage);

                hitColliders[i].GetComponent<Enemy>().TakeDamage(dmg);

                Debug.Log(transform.parent + " hit enemy for " + owner.damage);

                owner.audio.PlayOneShot(goreFX);
            }
            else
            {
                owner.audio.PlayOneShot(thudFX);
            }
        }
    }
}
