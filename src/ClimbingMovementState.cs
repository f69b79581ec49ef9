using UnityEngine;

/// <summary>
/// Moves in the player's local x/y plane with no gravity. Jump is the only way out.
/// </summary>
public class ClimbingMovementState : PlayerMovementState
{
    public override void Enter()
    {
        base.Enter();
        currentSpeed = owner.walkSpeed;
        owner.velocity = Vector3.zero;
    }

    public override void UpdateStateFixed()
    {
        LerpToHeight(goalHeight);
        HandleInput();
        Climb();
    }

    protected override void HandleInput()
    {
        base.HandleInput();
        if (rewiredPlayer.GetButton("Jump"))
        {
            owner.ChangeState<JumpingMovementState>();
            return;
        }
    }

    protected void Climb()
    {
        //check for forward/backward orientation of the ladder
        int forwardBackwardMod;
        Vector3 camLook = playerCamera.transform.forward;
        Vector3 playerFacing = transform.forward;

        // The sign of the cross product between camera look and body facing, along the body's right,
        // decides whether pushing forward climbs up (looking up) or down.
        if (Vector3.Dot(Vector3.Cross(camLook, playerFacing), transform.right) > 0)
        {
            forwardBackwardMod = 1;
        }
        else
        {
            forwardBackwardMod = -1;
        }

        Vector3 moveVector = new Vector3(0, 0, 0);
        moveVector.x = rewiredPlayer.GetAxis("Move Horizontal") * currentSpeed;
        moveVector.y = rewiredPlayer.GetAxis("Move Vertical") * currentSpeed * forwardBackwardMod;
        // Clamping keeps diagonal input from going faster than currentSpeed.
        moveVector = Vector3.ClampMagnitude(moveVector, currentSpeed);
        moveVector = transform.TransformDirection(moveVector);
        CharCont.Move(moveVector * Time.deltaTime);
    }

    
}
