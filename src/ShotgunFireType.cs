/*
 * Shotgun fire mode: one press spends one round and fires numPellets shots at once, each through
 * the shared hitscan or projectile helper. Each hitscan pellet gets its own random offset from
 * AddSpread, which spreads the pattern. The timer, the ProjectilePoint lookup and the
 * empty-magazine dry fire work as in the semi-automatic mode.
 */
using UnityEngine;

public class ShotgunFireType : BaseFireType
{
    public int numPellets;

    private void Start()
    {
        if (projectileBased)
        {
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

                if (hasMuzzleFlash)
                {                    
                    owner.muzzleFlash.FlashSingle(owner.muzzleFlashLength);
                }

                owner.currentAmmoInMag--;

                owner.anim.SetTrigger("Fire");

                // Counts down from numPellets, so 8 pellets run the body 8 times; zero or fewer
                // fires nothing, yet the round is still spent.
                for(int i = numPellets; i > 0; i--)
                {
                    if (projectileBased)
                    {
                        FireProjectileShot();
                    }
                    else
                    {
                        FireHitscanShot();
                    }
                }
            }
            else
            {
                owner.audio.PlayOneShot(owner.dryFireSFX);

                owner.reload.AttemptReload();
            }
        }
    }
}
