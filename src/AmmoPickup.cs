/*
 * When the player touches it, tops up the inventory's ammo slot that matches this pickup's type,
 * and removes the pickup only if that slot had room.
 */
using UnityEngine;

public class AmmoPickup : BasePickup
{
    [SerializeField] private AmmoType.AmmoTypes type;
    [SerializeField] private int ammoValue;
    [SerializeField] private AudioClip pickupSFX;

    protected override void OnPickup()
    {
        PlayerInventory inventory = FindObjectOfType<PlayerInventory>();

        for (int i = 0; i < inventory.ammo.Length; i++)
        {
            if (type == inventory.ammo[i].type)
            {
                // AddAmmo fails only when the slot is already full; otherwise it adds and clamps
                // to the maximum, so the logged value can exceed what fit.
                if (inventory.ammo[i].AddAmmo(ammoValue))
                {
                    AudioSource.PlayClipAtPoint(pickupSFX, transform.position);
                    GameController.Instance.log.AddMessageToQueue("Picked up " + ammoValue + " " + type.ToString() + " Ammo.");
                    Destroy(gameObject);
                    return;
                }
                else Debug.Log(inventory.ammo[i].type + " is full.");
            }
        }
    }
}
