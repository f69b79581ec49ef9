/*
 * Base for inventory entries: holds the display icon, name and description, with empty hooks for
 * equipping and for inventory changes.
 */
using UnityEngine;

public class BaseInventoryItem : MonoBehaviour
{
    public Sprite icon;
    public string name;
    public string description;


    public virtual void OnEquip()
    {

    }

    public virtual void OnUnEquip()
    {

    }

    public virtual void OnAddToInventory()
    {

    }

    public virtual void OnRemoveFromInventory()
    {

    }
}
