/*
 * Fires repeatedly while the fire button is held, at most one shot per fireRate seconds. Update
 * refills fireTimer up to fireRate, and AttemptSingleFire spends it on a hitscan or projectile
 * shot, or on a dry fire and a reload attempt when the magazine is empty.
 */
using UnityEngine;

public class AutomaticFireType : BaseFireType
{
    private void Update()
    {
        // The timer stops growing once it reaches fireRate, so it overshoots by at most one
        // frame's deltaTime.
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
            if (owner.currentAmmoInMag > 0)
            {
                fireTimer = 0f;

                PlayFireSFX();

                if (hasMuzzleFlash)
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
                // An empty mag plays a dry fire and tries a reload in one go, once per fireRate.
                fireTimer = 0f;

                owner.audio.PlayOneShot(owner.dryFireSFX);

                owner.reload.AttemptReload();
            }            
        }
    }

    public override void AttemptHoldFire()
    {
        base.AttemptHoldFire();

        // On the first frame of a press BaseWeapon calls both single and hold fire; the single
        // call has already reset fireTimer to 0, so this second call does not shoot again unless
        // fireRate is 0.
        AttemptSingleFire();
    }
}
