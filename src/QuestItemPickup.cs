/*
 * After the shared item pickup runs, adds the prefab as a quest item.
 */
using UnityEngine;

public class QuestItemPickup : ItemPickup
{
    protected override void OnPickup()
    {
        base.OnPickup();
        GameController.Instance.pc.inventory.AddQuestItemToInventory(itemPrefab);
    }
}
