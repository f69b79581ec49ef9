/*
 * Handles reloading for the weapon on the same GameObject. AttemptReload checks state, cooldown
 * and ammo, then moves rounds from the player inventory into the magazine and fires the reload
 * sound and animation. A timer keeps at least totalReloadTime between reloads.
 */
using UnityEngine;

public class BaseReloadType : MonoBehaviour
{
    protected BaseWeapon owner;
    protected float reloadTimer;

    private void Awake()
    {
        owner = GetComponent<BaseWeapon>();

        // Starting at the full time lets the first reload happen at once.
        reloadTimer = owner.totalReloadTime;
    }

    private void Update()
    {
        if (reloadTimer < owner.totalReloadTime)
        {
            reloadTimer += Time.deltaTime;
        }
    }

    public virtual void AttemptReload()
    {
        if (owner.currentState == BaseWeapon.WeaponState.Idle
            && reloadTimer >= owner.totalReloadTime
            && owner.currentAmmoTotal > 0
            && owner.currentAmmoInMag < owner.magazineSize)
        {
            reloadTimer = 0f;

            owner.audio.PlayOneShot(owner.reloadSFX);

            Reload();
            AnimateReload();
        }
    }

    protected virtual void Reload()
    {
        // Takes the lesser of the rounds missing and those in reserve. With magazine 12, 5 loaded
        // and 3 in reserve, min(7, 3) gives 3.
        int ammoToReload = Mathf.Clamp(owner.magazineSize - owner.currentAmmoInMag, 0, owner.inventory.ammo[(int)owner.ammoType].currentAmmo);

        owner.currentAmmoInMag += ammoToReload;
        owner.inventory.ammo[(int)owner.ammoType].RemoveAmmo(ammoToReload);
    }

    protected virtual void AnimateReload()
    {
        owner.anim.SetTrigger("Reload");
    }
}
