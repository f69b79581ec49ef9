/*
 * Grants a health upgrade, then runs the shared item pickup.
 */
using UnityEngine;

public class HealthUpgradePickup : ItemPickup
{
    protected override void OnPickup()
    {
        FindObjectOfType<PlayerStats>().AddHealthUpgrade();
        base.OnPickup();
    }
}
