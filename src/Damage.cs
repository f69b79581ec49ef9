/*
 * Carries a hit's source object and integer amount; both apply methods do nothing here, and
 * InstantSplashDamage overrides ApplyDamage.
 */
using UnityEngine;

public class Damage
{
    //set variables
    public GameObject origin;

    public int amount;

    public Damage(GameObject origin, int amount) 
    {
        this.origin = origin;
        this.amount = amount;
    }


    public virtual void ApplyDamage()
    {
        
    }

    public virtual void ApplyDamageToTarget(GameObject receiver)
    {
    }
}
