/*
 * After the shared item pickup runs, adds the prefab as a weapon.
 */
using UnityEngine;

public class WeaponPickup : ItemPickup
{
    protected override void OnPickup()
    {
        base.OnPickup();
        GameController.Instance.pc.inventory.AddWeaponToInventory(itemPrefab);
    }
}
