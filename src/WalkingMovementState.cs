/*
 * Moves at walk speed and acceleration, and polls input every frame for a way out: held Crouch or
 * Jump, no movement input, or a Sprint press.
 */
using UnityEngine;
using Rewired;

public class WalkingMovementState : PlayerMovementState
{
    public override void Enter()
    {
        base.Enter();

        currentSpeed = owner.walkSpeed;
        currentAcceleration = owner.walkAcceleration;
    }

    public override void UpdateState()
    {
        base.UpdateState();
        HandleInput();
    }
    public override void UpdateStateFixed()
    {
        base.UpdateStateFixed();

        Move();
    }

    protected override void HandleInput()
    {
        base.HandleInput();
        // Crouch and Jump are tested as held rather than pressed, so holding either one when this
        // state is entered leaves it on the first frame.
        if(rewiredPlayer.GetButton("Crouch"))
        {
            owner.ChangeState<CrouchingMovementState>();
            return;
        }
        if (rewiredPlayer.GetButton("Jump"))
        {
            owner.ChangeState<JumpingMovementState>();
            return;
        }
        // Because the idle check comes first, a Sprint press with no movement input leads to Idle
        // instead of Sprinting.
        if (rewiredPlayer.GetAxis("Move Horizontal") == 0 && rewiredPlayer.GetAxis("Move Vertical") == 0)
        {
            owner.ChangeState<IdleMovementState>();
            return;
        }
        if (rewiredPlayer.GetButtonDown("Sprint"))
        {
            owner.ChangeState<SprintingMovementState>();
            return;
        }
    }
}
