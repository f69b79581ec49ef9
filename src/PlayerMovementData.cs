/*
 * Asset of tunable player movement values. They are grouped by header into collider heights,
 * speeds with their accelerations, forces, timings, stamina costs, and mantle, climb and
 * interaction limits. Because this is an asset, every component that references it reads the same
 * values. Changes made to it during play mode in the editor remain in the asset afterwards.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PlayerMovementData", menuName = "Data/PlayerMovementData")] // Syntax CreateAssetMenu(defaultFileName = "", menuName = "", order = 0)]
public class PlayerMovementData : ScriptableObject
{
    [Header("Default Heights")]
    public float standingHeight;
    public float crouchedHeight;
    public float slidingHeight;

    [Header("Default Speeds")]
    public float walkSpeed;
    public float walkAcceleration;
    public float runSpeed;
    public float runAcceleration;
    public float crouchedSpeed;
    public float crouchedAcceleration;
    public float slideSpeed;
    public float slideAcceleration;

    [Header("Default Forces")]
    public float gravity;
    public float friction;
    public float jumpForce;
    public float dashForce;

    [Header("Default Timings")]
    public float timeBetweenJumps;
    public float totalCrouchLerpTime;
    public float totalSlideLerpTime;
    public float totalSlideTime;
    public float totalDashTime;
    public float totalMantleTime;
    public float staminaRechargeRate;
    public float staminaRechargeTime;

    /// <summary>
    /// Stamina costs are whole numbers, while the recharge rate and time above are floats.
    /// </summary>
    [Header("Default Stamina Costs")]
    public int dashStaminaCost;
    public int doubleJumpStaminaCost;

    [Header("Other")]
    public float maxMantleDistance;
    public float maxClimbHeight;
    public float minClimbHeight;
    public float interactRange;
}
