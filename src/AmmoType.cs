using System;

/// <summary>
/// A single ammo slot whose count stays between 0 and maxAmmo.
/// </summary>
[Serializable]
public class AmmoType
{
    public AmmoTypes type;
    public int currentAmmo;
    public int maxAmmo;

    public AmmoType(AmmoTypes type, int amount, int maxAmount)
    {
        this.type = type;
        currentAmmo = amount;
        maxAmmo = maxAmount;
    }

    //on positive case, return true (player did have ammo) 
    public bool RemoveAmmo(int amount)
    {
        if (currentAmmo <= 0)
        {
            return false;
        }

        currentAmmo -= amount;

        if (currentAmmo < 0)
        {
            currentAmmo = 0;
        }

        return true;
    }

    //on positive case, return true (player had space to add ammo) 
    public bool AddAmmo(int amount)
    {
        if(currentAmmo >= maxAmmo)
        {
            return false;
        }

        currentAmmo += amount;

        if (currentAmmo > maxAmmo)
        {
            currentAmmo = maxAmmo;
        }

        return true;
    }

    public enum AmmoTypes
    {
        Light,
        Heavy,
        Shells,
        Energy,
        Explosive,
        None
    }
}
