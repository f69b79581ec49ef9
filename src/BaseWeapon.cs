/*
 * Central component of a weapon. In Awake it gathers its fire, reload, flash, sway and audio
 * components and copies the tuning values from its WeaponData asset into its own fields, which the
 * fire and reload types then read through owner. Each frame it feeds look input to the sway and
 * routes the Rewired Fire and Reload buttons to the fire and reload types. currentState is shared
 * with those types and with WeaponAnimationEvents, which set it, and it gates what each action may
 * do. OnEquip and OnUnEquip switch the whole weapon object on or off.
 */
using UnityEngine;
using Rewired;

public class BaseWeapon : MonoBehaviour
{
    public enum WeaponState
    {
        Idle,
        Firing,
        Reloading,
        Holding
    }

    public enum WeaponType
    {
        Pickaxe,
        Pistol,
        Rifle,
        Shotgun,
        PeggleGun
    }

    public WeaponType type;

    public BaseFireType fire;
    public BaseReloadType reload;
    public MuzzleFlash muzzleFlash;
    public WeaponRecoil recoil;
    public WeaponSway sway;

    public WeaponData data;

    public Animator anim;
    public new AudioSource audio;

    public GameObject projectilePrefab;
    public Transform projectilePoint;
    public Transform mesh;

    public AmmoType.AmmoTypes ammoType;
    public float fireRate;
    public int damage;
    public int maxAmmo;
    public int magazineSize;
    public float totalReloadTime;
    public float range;
    public float muzzleFlashLength;
    
    public AudioClip[] fireSFX;
    public AudioClip reloadSFX;
    public AudioClip dryFireSFX;
    public AudioClip equipSFX;
    public AudioClip chargeUpSFX;
    public AudioClip holdingSFX;

    /// <summary>
    /// Idle lets the fire and reload types start an action, and Reloading also blocks every fire
    /// input below.
    /// </summary>
    public WeaponState currentState;

    public int currentAmmoInMag;
    /// <summary>
    /// Reserve ammo lives in the player inventory, indexed by the ammo type's enum value, not on
    /// the weapon.
    /// </summary>
    public int currentAmmoTotal { get { return inventory.ammo[(int)ammoType].currentAmmo; } }

    public Player player;    
    public PlayerInventory inventory;

    public Vector3 startPos;
    public Quaternion startRot;

    private void Awake()
    {
        fire = GetComponent<BaseFireType>();
        reload = GetComponent<BaseReloadType>();
        muzzleFlash = GetComponent<MuzzleFlash>();
        audio = GetComponent<AudioSource>();
        sway = GetComponent<WeaponSway>();

        anim = GetComponentInChildren<Animator>();

        // Input comes from Rewired player 0 only.
        player = ReInput.players.GetPlayer(0);
        inventory = FindObjectOfType<PlayerInventory>();

        // The first child is taken as the visual mesh, whose local pose is saved below and
        // restored on equip.
        mesh = transform.GetChild(0);

        type = data.type;
        ammoType = data.ammoType;
        fireRate = data.fireRate;
        damage = data.damage;
        maxAmmo = data.maxAmmo;
        magazineSize = data.magazineSize;
        totalReloadTime = data.totalReloadTime;
        range = data.range;
        muzzleFlashLength = data.muzzleFlashLength;

        projectilePrefab = data.projectilePrefab;  
        fireSFX = data.fireSFX;     
        reloadSFX = data.reloadSFX;
        dryFireSFX = data.dryFireSFX;
        equipSFX = data.equipSFX;
        chargeUpSFX = data.chargeUpSFX;
        holdingSFX = data.holdingSFX;

        currentState = WeaponState.Idle;

        startPos = mesh.localPosition;
        startRot = mesh.localRotation;
    }

    private void Start()
    {
        currentAmmoInMag = magazineSize;
        // The animator gets shots per second, so fireRate 0.25 gives a FireRate of 4.
        anim.SetFloat("FireRate", 1f/fireRate);
    }

    private void OnEnable()
    {
        // Set again on every enable, since OnEquip re-activates the object.
        anim.SetFloat("FireRate", 1f/fireRate);
    }

    private void Update()
    {
        sway.UpdateSway(player.GetAxis("Look Horizontal"), player.GetAxis("Look Vertical"));

        // On the press frame GetButtonDown and GetButton are both true, so single and hold fire
        // are both attempted in that frame. The fire modes rely on the fire timer to keep this to
        // one shot.
        if (player.GetButtonDown("Fire"))
        {
            OnFireInput();
        }
        if (player.GetButton("Fire"))
        {
            OnHoldFireInput();
        }
        if (player.GetButtonUp("Fire"))
        {
            OnReleaseFireInput();
        }
        if (player.GetButtonDown("Reload"))
        {
            OnReloadInput();
        }
    }

    public virtual void OnFireInput()
    {
        if (currentState != WeaponState.Reloading)
        {    
            fire.AttemptSingleFire();
        }        
    }

    public virtual void OnHoldFireInput()
    {
        if (currentState != WeaponState.Reloading)
        {
            fire.AttemptHoldFire();
        }
    }

    public virtual void OnReleaseFireInput()
    {
        if (currentState != WeaponState.Reloading)
        {
            fire.AttemptReleaseFire();
        }
    }

    public virtual void OnReloadInput()
    {
        // Reload input is not gated by state here, because AttemptReload itself requires Idle.
        reload.AttemptReload();
    }

    public virtual void OnEquip()
    {
        gameObject.SetActive(true);
        audio.PlayOneShot(equipSFX);

        currentState = WeaponState.Idle;
        
        // Restores the mesh pose captured in Awake and forces the Idle animation, so a weapon
        // swapped out mid-action comes back at rest.
        mesh.localPosition = startPos;
        mesh.localRotation = startRot;
        anim.Play("Idle");

        sway.ResetSway();
    }

    public virtual void OnUnEquip()
    {
        gameObject.SetActive(false);
    }
}
