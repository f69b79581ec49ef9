/*
 * After the shared item pickup runs, adds the prefab as an ability.
 */
using UnityEngine;

public class AbilityPickup : ItemPickup
{
    protected override void OnPickup()
    {
        base.OnPickup();
        GameController.Instance.pc.inventory.AddAbilityToInventory(itemPrefab);
    }
}
