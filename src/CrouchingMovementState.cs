/*
 * Runs the crouch posture. On entry it sets the crouched speed and acceleration and starts
 * lowering the capsule. Each frame it reads input and steps an enum from LerpToCrouch to
 * Crouching, or to LerpToStand and then Idle. The blend progress lives in owner.lerpTimer, which
 * other states share, so Enter and Exit zero it before any new blend.
 */
using UnityEngine;

public class CrouchingMovementState : PlayerMovementState
{
    [SerializeField]
    private float TotalCrouchLerpTime
    {
        get { return owner.totalCrouchLerpTime; }
    }

    [SerializeField]
    private float crouchLerpTimer;
    [SerializeField]
    private bool transitioningToCrouch;
    [SerializeField]
    private bool transitioningToStand;

    enum CrouchState
    {
        LerpToCrouch,
        Crouching,
        LerpToStand,
        Exiting
    }
    /// <summary>
    /// Selects which height blend UpdateCrouchLerp performs; Exiting matches no branch, so no blend
    /// runs after Exit.
    /// </summary>
    private CrouchState currentCrouchState;

    public override void Enter()
    {
        base.Enter();

        owner.lerpTimer = 0;
        currentCrouchState = CrouchState.LerpToCrouch;

        currentSpeed = owner.crouchedSpeed;
        currentAcceleration = owner.crouchedAcceleration;

        // The start height depends on the previous state. From any other state no blend starts
        // here, and UpdateCrouchLerp picks one from the current height instead.
        if(owner.PrevState.GetType() == typeof(WalkingMovementState))
        {
            owner.LerpToHeight(owner.standingHeight, owner.crouchedHeight, TotalCrouchLerpTime);
        }
        else if (owner.PrevState.GetType() == typeof(SlidingMovementState))
        {
            owner.LerpToHeight(owner.slidingHeight, owner.crouchedHeight, TotalCrouchLerpTime);
        }
    }
    public override void Exit()
    {
        base.Exit();
        owner.lerpTimer = 0;
        currentCrouchState = CrouchState.Exiting;
    }

    public override void UpdateState()
    {
        base.UpdateState();
        HandleInput();
        UpdateCrouchLerp();
    }
    public override void UpdateStateFixed()
    {
        base.UpdateStateFixed();
        Move();
    }

    protected override void HandleInput()
    {
        base.HandleInput();

        // Releasing Crouch starts the stand-up blend, but the checks below still run in the same
        // frame, so Jump or Sprint can take over first.
        if (!rewiredPlayer.GetButton("Crouch"))
        {
            currentCrouchState = CrouchState.LerpToStand;
        }
        if (rewiredPlayer.GetButton("Jump"))
        {
            owner.ChangeState<JumpingMovementState>();
            // The height is set at once because leaving this state stops UpdateCrouchLerp from
            // finishing any blend.
            owner.ChangeCharacterHeightInstant(owner.standingHeight);
            return;
        }
        if (rewiredPlayer.GetButtonDown("Sprint"))
        {
            owner.ChangeState<SprintingMovementState>();
        }
    }

    private void UpdateCrouchLerp()
    {
        if (currentCrouchState == CrouchState.LerpToCrouch)
        {
            // LerpToHeight snaps exactly to crouchedHeight once t passes 1, so the equality case
            // below is reached and the crouch settles.
            if(CharCont.height > owner.crouchedHeight) //Coming from Standing
            {
                owner.LerpToHeight(owner.standingHeight, owner.crouchedHeight, TotalCrouchLerpTime);
            }
            else if (CharCont.height < owner.crouchedHeight) //Coming from Sliding
            {
                owner.LerpToHeight(owner.slidingHeight, owner.crouchedHeight, TotalCrouchLerpTime);
            }
            else
            {
                currentCrouchState = CrouchState.Crouching;
            }
        }
        else if (currentCrouchState == CrouchState.LerpToStand)
        {
            if(CharCont.height < owner.standingHeight) //Transitioning from Crouching or Sliding to Standing
            {
                // Once the blend snaps to standingHeight this test fails on the next frame and the
                // state hands over to Idle.
                owner.LerpToHeight(owner.crouchedHeight, owner.standingHeight, TotalCrouchLerpTime);
            }
            else
            {
                owner.ChangeState<IdleMovementState>();
            }
        }
    }

}
