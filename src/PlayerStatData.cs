/*
 * Asset of player stat settings: starting health, shields and energy; the base maximums; health
 * and shield gains per upgrade; and the energy recharge rate.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PlayerStatData", menuName = "Data/PlayerStatData")] // Syntax CreateAssetMenu(defaultFileName = "", menuName = "", order = 0)]
public class PlayerStatData : ScriptableObject
{
    /// <summary>
    /// Starting values are stored apart from the base maximums, so the player can begin below the
    /// cap.
    /// </summary>
    [Header("Init Stats")]
    public int initHealth;
    public int initShields;
    public int initEnergy;


    [Header("Max Stats")]
    public int baseHealth;
    public int baseShields;
    public int baseEnergy;
    
    [Header("Upgrades")]
    public int healthPerUpgrade;
    public int shieldsPerUpgrade;

    [Header("Recovery Rates")]
    public float energyRechargeRate;
}
