/*
 * Base component for upgrades, with empty equip and unequip hooks.
 */
using UnityEngine;

public class BaseUpgrade : MonoBehaviour
{
    public virtual void OnEquip()
    {

    }

    public virtual void OnUnEquip()
    {

    }
}
