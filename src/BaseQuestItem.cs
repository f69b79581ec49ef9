/*
 * Base component for quest items, with empty equip and unequip hooks.
 */
using UnityEngine;

public class BaseQuestItem : MonoBehaviour
{
    public virtual void OnEquip(){

    }

    public virtual void OnUnEquip(){
        
    }
}
