/*
 * Pistol is a BaseWeapon with no behavior of its own; its fire and reload behavior comes from the
 * components beside it.
 */
using UnityEngine;

public class Pistol : BaseWeapon
{
    
}
