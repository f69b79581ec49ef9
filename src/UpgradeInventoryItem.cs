/*
 * Empty marker component; unlike the other inventory items, it does not derive from
 * BaseInventoryItem.
 */
using UnityEngine;

public class UpgradeInventoryItem : MonoBehaviour
{
    
}
