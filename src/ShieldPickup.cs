/*
 * Adds shields only while current shields are below base shields. Otherwise it logs and stays in
 * the world, so it can be collected later.
 */
using UnityEngine;

public class ShieldPickup : BasePickup
{
    [SerializeField] private int shieldValue;
    [SerializeField] private AudioClip pickupSFX;

    protected override void OnPickup()
    {
        PlayerStats stats = FindObjectOfType<PlayerStats>();

        if(stats.CurrentShields < stats.BaseShields)
        {
            AudioSource.PlayClipAtPoint(pickupSFX, transform.position);
            stats.AddShields(shieldValue);
            Destroy(gameObject);
        }
        else Debug.Log("shields are full.");
    }
}
