/*
 * Base for player abilities: holds the ability kind, player stats and Rewired player, with empty
 * equip hooks for subclasses.
 */
using UnityEngine;
using Rewired;

public class BaseAbility : MonoBehaviour
{
    public AbilityType type;
    [SerializeField] protected PlayerStats stats;
    [SerializeField] protected Player player;

    public enum AbilityType
    {
        DoubleJump,
        HealingFlask,
        Rage
    }

    public virtual void OnEquip(){

    }

    public virtual void OnUnEquip(){

    }
}
