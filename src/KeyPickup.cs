/*
 * After the shared item pickup runs, adds the key prefab to the inventory under keyName.
 */
using UnityEngine;

public class KeyPickup : ItemPickup
{
    public string keyName;
    protected override void OnPickup()
    {
        base.OnPickup();
        GameController.Instance.pc.inventory.AddKeyToInventory(itemPrefab, keyName);
    }
}
