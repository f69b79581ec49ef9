/*
 * After the shared item pickup runs, adds the prefab to the inventory as an offhand item.
 */
using UnityEngine;

public class OffhandPickup : ItemPickup
{
    public string keyName;
    protected override void OnPickup()
    {
        base.OnPickup();
        GameController.Instance.pc.inventory.AddOffhandToInventory(itemPrefab);
    }
}
