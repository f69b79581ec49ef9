/*
 * Moves at run speed and acceleration. It switches to Slide on a Crouch press, Jump on a Jump
 * press, Walking when Sprint is released, and Idle when both movement axes read exactly zero.
 */
using UnityEngine;

public class SprintingMovementState : PlayerMovementState
{
    public override void Enter()
    {
        base.Enter();
        currentSpeed = owner.runSpeed;
        currentAcceleration = owner.runAcceleration;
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
        // The checks run in this order and each one returns, so a Crouch press outranks a Jump
        // press in the same frame.
        if (rewiredPlayer.GetButtonDown("Crouch"))
        {
            owner.ChangeState<SlidingMovementState>();
            return;
        }
        if (rewiredPlayer.GetButtonDown("Jump"))
        {
            owner.ChangeState<JumpingMovementState>();
            return;
        }
        if (rewiredPlayer.GetButtonUp("Sprint"))
        {
            owner.ChangeState<WalkingMovementState>();
            return;
        }
        if (rewiredPlayer.GetAxis("Move Horizontal") == 0 && rewiredPlayer.GetAxis("Move Vertical") == 0)
        {
            owner.ChangeState<IdleMovementState>();
            return;
        }
    }
}
