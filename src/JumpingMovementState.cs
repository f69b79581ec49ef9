/*
 * Handles airborne movement from takeoff. Enter sets vertical velocity to the jump force and plays
 * a sound. Each fixed step moves the player and tests for landing, and HandleInput can grant one
 * extra jump when the Double Jump ability is owned.
 */
using UnityEngine;

public class JumpingMovementState : PlayerMovementState
{

    public bool startedJump;

    private float doubleJumpTimer;
    /// <summary>
    /// Starts at 1, so the jumpNumber &lt; 2 check allows exactly one double jump per airborne
    /// phase.
    /// </summary>
    private int jumpNumber;
    [SerializeField]
    private int jumpState; //-1 = falling, 0 = peak, 1 = rising
    private float mantleCheckResolution = .2f;

    public override void Enter()
    {
        base.Enter();
        Debug.Log("started Jump at " + transform.position);
        startedJump = true;
        doubleJumpTimer = 0;
        jumpNumber = 1;

        owner.pc.audio.audioSource.PlayOneShot(owner.pc.audio.jumpSFX);

        AddJumpForce();
        jumpState = 1;
    }

    public override void Exit()
    {
        base.Exit();
        startedJump = false;
        doubleJumpTimer = 0;
        jumpNumber = 1;
        jumpState = 0;
        Debug.Log("landed at " + transform.position);
    }

    public override void UpdateState()
    {
        base.UpdateState();
        HandleInput();
    }

    public override void UpdateStateFixed()
    {
        base.UpdateStateFixed();
        jumpState = SetJumpState();

        doubleJumpTimer += Time.fixedDeltaTime;

        Move();

        // Landing is only tested once the player stops rising, because right after takeoff the
        // feet can still be within the 0.25 ground ray.
        if(jumpState != 1)
        {
            if (owner.IsGrounded())
            {
                owner.ChangeState<IdleMovementState>();
            }
        }
    }

    protected override void HandleInput()
    {
        base.HandleInput();

        if (GameController.Instance.pc.inventory.HasAbility("Double Jump"))
        {
            // doubleJumpTimer is not reset by a double jump, so it measures time since the state
            // was entered.
            if (doubleJumpTimer >= owner.timeBetweenJumps && jumpNumber < 2 && rewiredPlayer.GetButtonDown("Jump"))
            {
                owner.pc.audio.audioSource.PlayOneShot(owner.pc.audio.jumpSFX);
                jumpNumber++;
                AddJumpForce();
            }
        }
    }

    private void AddJumpForce()
    {
        // The velocity is replaced rather than added to, so a double jump while falling cancels
        // the downward speed.
        owner.velocity.y = owner.jumpForce;
    }

    protected int SetJumpState()
    {
        if(owner.velocity.y > 0)
        {
            return 1; //Rising
        }
        else if (owner.velocity.y < 0)
        {
            return -1; //Falling
        }
        else
        {
            return 0; //Peak or not moving
        }
    }
}
