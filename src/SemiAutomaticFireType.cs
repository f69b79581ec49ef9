/*
 * Semi-automatic fire mode: hold fire is not overridden, so only a fire press attempts a shot, at
 * most one per fireRate. Start resolves the ProjectilePoint child for projectile weapons and
 * Update refills the timer. AttemptSingleFire fires a projectile or hitscan shot, or dry-fires and
 * tries to reload when the magazine is empty.
 */
using UnityEngine;

public class SemiAutomaticFireType : BaseFireType
{
    private void Start()
    {
        if (projectileBased)
        {
            // transform.Find matches a direct child named ProjectilePoint.
            owner.projectilePoint = transform.Find("ProjectilePoint").transform;

            if (owner.projectilePrefab == null)
            {
                throw new System.Exception("No projectile prefab set for this weapon!");
            }
        }
    }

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

        if (owner.currentState == BaseWeapon.WeaponState.Idle && fireTimer >= owner.fireRate)
        {
            if (owner.currentAmmoInMag > 0)
            {
                fireTimer = 0f;

                PlayFireSFX();
                
                if(hasMuzzleFlash)
                {                   
                    owner.muzzleFlash.FlashSingle(owner.muzzleFlashLength);
                }

                owner.currentAmmoInMag--;

                owner.anim.SetTrigger("Fire");

                if (projectileBased)
                {
                    FireProjectileShot();
                }
                else
                {
                    FireHitscanShot();
                }
            }
            else
            {
                // This branch leaves fireTimer alone, so pressing again can dry-fire and retry the
                // reload at once.
                owner.audio.PlayOneShot(owner.dryFireSFX);

                owner.reload.AttemptReload();
            }
        }
    }
}
