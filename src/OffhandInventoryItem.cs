/*
 * Inventory entry that holds a reference to an offhand item component.
 */
using UnityEngine;

public class OffhandInventoryItem : BaseInventoryItem
{
    public BaseOffhandItem offhand;
}
