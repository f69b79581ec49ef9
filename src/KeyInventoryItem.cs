/*
 * Inventory entry for a key, identified by its keyName string.
 */
using UnityEngine;

public class KeyInventoryItem : BaseInventoryItem
{
    public string keyName;

}
