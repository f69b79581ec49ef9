/*
 * Charge-and-release fire mode. While fire is held it puts the weapon into Holding, plays a
 * charge-up clip once and then a looping hold clip, and runs the holding particles; Holding also
 * makes DrawPegglePath show the aim line. On release it either cancels the charge or fires a
 * PeggleProjectile carrying the weapon's damage, falling back to hitscan when the mode is not
 * projectile based. startedCharge and currentlyCharging track which audio stage the charge has
 * reached.
 */
using UnityEngine;

public class PeggleFireType : BaseFireType
{
    public DrawPegglePath pegglePath;
    public ParticleSystem holdingParticles;

    public bool startedCharge;
    public bool currentlyCharging;

    private void Start()
    {
        if (projectileBased)
        {
            // Looks up a child named ProjectilePoint and throws at start if no projectile prefab
            // was assigned.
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

    public override void AttemptHoldFire()
    {
        base.AttemptHoldFire();

        // Any other state, such as Reloading or Firing, ends the attempt before audio or particles
        // start.
        if(owner.currentState == BaseWeapon.WeaponState.Idle 
            || owner.currentState == BaseWeapon.WeaponState.Holding)
        {
            owner.anim.SetBool("holding", true);
            owner.currentState = BaseWeapon.WeaponState.Holding;        
        }     
        else
        {
            return;
        }
        
        // First held frame: start the one-shot charge-up clip.
        if(!startedCharge && !currentlyCharging)
        {
            startedCharge = true; 

            owner.audio.clip = owner.chargeUpSFX;
            owner.audio.Play();
        }
        else if(startedCharge && !owner.audio.isPlaying && !currentlyCharging)
        {
            owner.audio.clip = owner.holdingSFX;
            owner.audio.loop = true;
            owner.audio.Play();

            currentlyCharging = true;
        }

        if (!holdingParticles.isPlaying)
        {
            holdingParticles.Play();
        }
    }

    public override void AttemptReleaseFire()
    {
        base.AttemptReleaseFire();

        // If released before fireRate has passed, no shot is fired and the charge is dropped.
        if (owner.currentState == BaseWeapon.WeaponState.Holding
            && fireTimer < owner.fireRate)
        {
            owner.audio.Stop();
            owner.audio.loop = false;
            startedCharge = false;
            currentlyCharging = false;
            holdingParticles.Stop();
            owner.anim.SetBool("holding", false);
        }
        else if (owner.currentState == BaseWeapon.WeaponState.Holding
            && fireTimer >= owner.fireRate)
        {
            // fireTimer measures time since the previous shot, not how long the button was held,
            // so a quick tap fires once fireRate has passed since the last shot.
            owner.currentState = BaseWeapon.WeaponState.Firing;
            owner.audio.Stop();
            owner.audio.loop = false;

            startedCharge = false;
            currentlyCharging = false;

            holdingParticles.Stop();

            if (owner.currentAmmoInMag > 0)
            {
                fireTimer = 0f;

                PlayFireSFX();

                if(hasMuzzleFlash)
                {
                    owner.muzzleFlash.FlashSingle(owner.muzzleFlashLength);
                }

                owner.currentAmmoInMag--;

                owner.anim.SetBool("holding", false);
                owner.anim.SetTrigger("Fire");

                if (projectileBased)
                {                 
                    Vector3 pos = owner.projectilePoint.transform.position;
                    Quaternion rot = owner.projectilePoint.transform.rotation;

                    PeggleProjectile spawnedProj = Instantiate(owner.projectilePrefab, pos, rot).GetComponent<PeggleProjectile>();
                    // The damage is handed to the projectile, which scales it by its bounce count.
                    spawnedProj.baseDamage = owner.damage;
                    spawnedProj.owner = gameObject;
                    spawnedProj.Launch();
                }
                else
                {
                    FireHitscanShot();
                }
            }
            else
            {
                owner.audio.PlayOneShot(owner.dryFireSFX);

                owner.reload.AttemptReload();
            }
        }

        // Every call ends in Idle, so the Firing state set above lasts only until the end of this
        // call.
        owner.currentState = BaseWeapon.WeaponState.Idle;
    }
}
