/*
 * Inventory entry for quest items, adding nothing to the base item.
 */
using UnityEngine;

public class QuestInventoryItem : BaseInventoryItem
{

}
