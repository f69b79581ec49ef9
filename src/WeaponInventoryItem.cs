/*
 * Inventory entry that holds a reference to a weapon component.
 */
using UnityEngine;

public class WeaponInventoryItem : BaseInventoryItem
{
    public BaseWeapon weapon;
}
