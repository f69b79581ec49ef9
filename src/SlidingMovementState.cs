/*
 * Runs a timed slide. On entry it sets the crouched speed and starts lowering the capsule to
 * sliding height. Each fixed step then pushes the player straight ahead at owner.slideSpeed until
 * owner.totalSlideTime has passed, when it hands over to Crouching. Jump cancels the slide at once
 * into a standing jump.
 */
using UnityEngine;
using Rewired;

public class SlidingMovementState : PlayerMovementState
{
    [SerializeField]
    private float TotalSlideLerpTime
    {
        get { return owner.totalSlideLerpTime; }
    }
    [SerializeField]
    private float TotalSlideTime
    {
        get {
            return owner.totalSlideTime;
        }
    }

    [SerializeField]
    private float slideLerpTimer;
    [SerializeField]
    private float slideTimer;
    [SerializeField]
    private bool transitioningToSlide;
    [SerializeField] 
    private bool transitioningToCrouch;

    enum SlideState
    {
        LerpToSlide,
        Slide,
        Exiting
    }
    private SlideState currentSlideState;


    public override void Enter()
    {
        base.Enter();
        
        slideTimer = 0;
        // lerpTimer is shared with other states, so it is zeroed before this blend begins.
        owner.lerpTimer = 0;

        currentSlideState = SlideState.LerpToSlide;
        currentSpeed = owner.crouchedSpeed;
        currentAcceleration = owner.crouchedAcceleration;

        owner.LerpToHeight(owner.standingHeight, owner.slidingHeight, TotalSlideLerpTime);
    }
    public override void Exit()
    {
        base.Exit();
        slideTimer = 0;
        currentSlideState = SlideState.Exiting;
    }

    public override void UpdateState()
    {
        base.UpdateState();
        HandleInput();
        UpdateSlideLerp();
    }
    public override void UpdateStateFixed()
    {
        base.UpdateStateFixed();
        slideTimer += Time.fixedDeltaTime;
        if (slideTimer < TotalSlideTime)
        {
            Move();
        }
        else
        {
            currentSlideState = SlideState.Exiting;
            // Crouching sees Sliding as its previous state and blends from sliding height up to
            // crouched height.
            owner.ChangeState<CrouchingMovementState>();
        }
    }
    protected override void HandleInput()
    {
        base.HandleInput();
        if (rewiredPlayer.GetButtonDown("Jump"))
        {
            owner.ChangeCharacterHeightInstant(owner.standingHeight);
            owner.ChangeState<JumpingMovementState>();
        }
    }

    /// <summary>
    /// Replaces the input-driven base movement: motion is along local forward at slideSpeed,
    /// whatever the input, velocity or currentSpeed.
    /// </summary>
    protected override void Move()
    {
        Vector3 moveVector = new Vector3(0, 0, owner.slideSpeed);
        moveVector = transform.TransformDirection(moveVector);

        CharCont.Move(moveVector * Time.deltaTime);
    }

    private void UpdateSlideLerp()
    {
        if (currentSlideState == SlideState.LerpToSlide)
        {
            // The blend snaps to slidingHeight at its end, which ends this branch and marks the
            // slide as established.
            if (CharCont.height > owner.slidingHeight) //Coming from Standing
            {
                owner.LerpToHeight(owner.standingHeight, owner.slidingHeight, TotalSlideLerpTime);
            }
            else
            {
                currentSlideState = SlideState.Slide;
            }
        }
    }
}
