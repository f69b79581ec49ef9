/*
 * Base for every movement state. Its protected properties forward to the owning PlayerMovement, so
 * all states share one set of runtime values. Its fixed step runs horizontal movement, gravity and
 * the height hook in that order. Subclasses override HandleInput for transitions, Move for special
 * motion and LerpToHeight for per-state height.
 */
using UnityEngine;
using Rewired;

public class PlayerMovementState: State
{
    public PlayerMovement owner;
    protected CharacterController CharCont
    {
        get { return owner._charCont; }
    }
    protected Transform PlayerFeet
    {
        get { return owner.playerFeet; }
    }
    protected Camera playerCamera
    {
        get { return owner.playerCamera; }
    }
    protected Player rewiredPlayer
    {
        get { return owner.rewiredPlayer; }
    }

    /// <summary>
    /// Writable and stored on the owner, so a state that sets no speed keeps the previous state's
    /// value.
    /// </summary>
    protected float currentSpeed
    {
        get { return owner.currentSpeed; }
        set { owner.currentSpeed = value; }
    }
    protected float currentAcceleration
    {
        get { return owner.currentAcceleration; }
        set { owner.currentAcceleration = value; }
    }
    protected float goalHeight
    {
        get { return owner.goalHeight; }
    }

    
    public void Awake()
    {
        owner = GetComponent<PlayerMovement>();
    }

    /// <summary>
    /// Gravity is applied here, and it moves the controller only vertically after Move.
    /// </summary>
    public override void UpdateStateFixed()
    {
        base.UpdateStateFixed();
        Move();
        AddGravity();
        LerpToHeight(goalHeight);
    }

    protected virtual void HandleInput()
    {

    }

    protected virtual void Move()
    {
        Vector3 moveVector = new Vector3(0, 0, 0);
        
        float horizontal = rewiredPlayer.GetAxis("Move Horizontal");
        float vertical = rewiredPlayer.GetAxis("Move Vertical");
        
        // Input adds acceleration over the step in local space; inside FixedUpdate, Time.deltaTime
        // equals the fixed step.
        moveVector.x += horizontal * currentAcceleration * Time.deltaTime;
        moveVector.z += vertical * currentAcceleration * Time.deltaTime;

        if(owner.IsGrounded() && Mathf.Approximately(horizontal, 0) && Mathf.Approximately(vertical, 0))
        {
            AddFriction();
        }

        moveVector = transform.TransformDirection(moveVector);

        owner.velocity += moveVector;

        // Only the horizontal part is clamped to currentSpeed; vertical velocity is left to
        // AddGravity.
        Vector2 finalVelocity = Vector2.ClampMagnitude(new Vector2(owner.velocity.x, owner.velocity.z), currentSpeed);

        owner.velocity = new Vector3(finalVelocity.x, owner.velocity.y, finalVelocity.y);

        CharCont.Move(owner.velocity * Time.deltaTime);
    }

    protected virtual void AddGravity()
    {
        // Landing zeroes downward speed so it does not build up while the player is standing.
        if(owner.IsGrounded() && owner.velocity.y < 0)
        {
            owner.velocity.y = 0;
        }
        else
        {
            owner.velocity.y = owner.velocity.y + owner.gravity * Time.deltaTime;
        }
        CharCont.Move(new Vector3(0, owner.velocity.y, 0) * Time.deltaTime);
    }

    protected virtual void AddFriction()
    {
        // friction is a per-second multiplier: raised to deltaTime, one second of steps multiplies
        // speed by friction. With 0.1 and 0.02 steps, each step scales by about 0.955.
        owner.velocity.x = owner.velocity.x * Mathf.Pow(owner.friction, Time.deltaTime);
        owner.velocity.z = owner.velocity.z * Mathf.Pow(owner.friction, Time.deltaTime);
    }

    protected virtual void LerpToHeight(float endHeight)
    {

    }
}
