/*
 * Asset describing one weapon's stats, ammo, reload, recoil, sway, spread, projectile prefab and
 * sound clips. The weapon type and ammo type use enums nested in BaseWeapon and AmmoType. Every
 * weapon that references the same asset shares these values.
 */
using UnityEngine;

//https://answers.unity.com/questions/614662/scriptableobject-data.html

[CreateAssetMenu(fileName = "NewWeaponData", menuName = "Data/WeaponData")] // Syntax CreateAssetMenu(defaultFileName = "", menuName = "", order = 0)]
public class WeaponData : ScriptableObject
{
    public BaseWeapon.WeaponType type;

    public AmmoType.AmmoTypes ammoType;

    public float fireRate;

    /// <summary>
    /// Damage is an int, matching the integer amount that a Damage object carries.
    /// </summary>
    public int damage;

    public int maxAmmo;

    /// <summary>
    /// Magazine size and maximum ammo are kept as separate round counts.
    /// </summary>
    public int magazineSize;

    public float totalReloadTime;

    public float range;

    public float muzzleFlashLength;

    //RECOIL

    public float maxRecoilX;

    public float maxRecoilY;

    public float recoilSpeed;

    //SWAY AND ROTATION

    public float swayAmount;

   
    public float maxSwayAmount;

   
    public float swaySmooth;


    public float smoothRotation;

    public float tiltAngle;



    //BULLET SPREAD

    public float spreadX;


    public float spreadY;

    //PREFAB

    public GameObject projectilePrefab;


    //SFX

    public AudioClip[] fireSFX;

    /// <summary>
    /// Unlike the single clips here, fireSFX above is an array, so a weapon can hold several firing
    /// sounds.
    /// </summary>
    public AudioClip reloadSFX;

    public AudioClip dryFireSFX;

    public AudioClip equipSFX;

    public AudioClip chargeUpSFX;

    public AudioClip holdingSFX;
}
