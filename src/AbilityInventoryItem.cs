/*
 * Inventory entry that holds a reference to an ability component.
 */
using UnityEngine;

public class AbilityInventoryItem : BaseInventoryItem
{
    public BaseAbility ability;
}
