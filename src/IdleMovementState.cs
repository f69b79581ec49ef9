/*
 * Waits for input and chooses the next state. It sets no speed of its own, so Move keeps the
 * currentSpeed and currentAcceleration that the previous state left on the owner. Input here is
 * read through Unity's Input class.
 */
using UnityEngine;
using Rewired;

public class IdleMovementState : PlayerMovementState
{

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
        if (Input.GetButtonDown("Crouch"))
        {
            owner.ChangeState<CrouchingMovementState>();
            return;
        }
        if (Input.GetButtonDown("Jump"))
        {
            owner.ChangeState<JumpingMovementState>();
            return;
        }
        // Any nonzero movement axis leaves Idle, and holding Sprint at that moment picks sprinting
        // over walking.
        if(Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
        {
            if(Input.GetButton("Sprint"))
            {
                owner.ChangeState<SprintingMovementState>();
                return;
            }
            else
            {
                owner.ChangeState<WalkingMovementState>();
                return;
            }
        }
    }
}
