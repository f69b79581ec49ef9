/*
 * Drives the player through a state machine: Update and FixedUpdate forward to the current state.
 * States read tuning values through the read-only properties that wrap the serialized data asset,
 * and they write shared runtime values such as velocity, currentSpeed and lerpTimer back here.
 * After each state's fixed step it checks fall damage, then carries the player with any current
 * elevator. It also provides the ground test and the capsule height changes that states call.
 */
using Rewired;
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;


public class PlayerMovement : StateMachine
{
    /// <summary>
    /// Runtime values shared by all states; because they live here, they persist across state
    /// changes.
    /// </summary>
    [Title("Current Values")]
    public Vector3 velocity;

    public float currentSpeed;
    public float currentAcceleration;

    public float goalHeight;
    public float lerpTimer;

    public float staminaRechargeTimer;

    /// <summary>
    /// Point to mantle toward; null when there is none, and the mantle state throws if it runs
    /// without one.
    /// </summary>
    public Vector3? mantleTarget;

    public bool wasFallingLastFrame;
    public Vector3 prevFrameMoveVector;
    public float fallDamageTracker;

    [Title("Cached References")]
    public PlayerController pc;
    public CharacterController _charCont;
    public Transform playerFeet;
    public AudioSource audioSource;
    public Camera playerCamera;
    public Player rewiredPlayer;

    [Title("Default Heights")]
    public float standingHeight { get { return data.standingHeight; } }
    public float crouchedHeight
    {
        get { return data.crouchedHeight; }
    }
    public float slidingHeight
    {
        get { return data.slidingHeight; }
    }

    [Title("Default Speeds")]
    public float walkSpeed
    {
        get { return data.walkSpeed; }
    }
    public float walkAcceleration
    {
        get { return data.walkAcceleration; }
    }

    public float runSpeed
    {
        get { return data.runSpeed; }
    }
    public float runAcceleration
    {
        get { return data.runAcceleration; }
    }

    public float crouchedSpeed
    {
        get { return data.crouchedSpeed; }
    }
    public float crouchedAcceleration
    {
        get { return data.crouchedAcceleration; }
    }

    public float slideSpeed
    {
        get { return data.slideSpeed; }
    }
    public float slideAcceleration
    {
        get { return data.slideAcceleration; }
    }

    [Title("Default Forces")]
    public float gravity
    {
        get { return data.gravity; }
    }
    public float friction
    {
        get { return data.friction; }
    }
    public float jumpForce
    {
        get { return data.jumpForce; }
    }
    public float dashForce
    {
        get { return data.dashForce; }
    }

    [Title("Default Timings")]
    public float timeBetweenJumps
    {
        get { return data.timeBetweenJumps; }
    }
    public float totalCrouchLerpTime
    {
        get { return data.totalCrouchLerpTime; }
    }
    public float totalSlideLerpTime { get { return data.totalSlideLerpTime; } }
    public float totalSlideTime { get { return data.totalSlideTime; } }
    public float totalDashTime { get { return data.totalDashTime; } }
    public float totalMantleTime { get { return data.totalMantleTime; } }
    public float staminaRechargeRate
    {
        get { return data.staminaRechargeRate; }
    }
    public float staminaRechargeTime
    {
        get { return data.staminaRechargeTime; }
    }

    [Title("Default Stamina Costs")]
    public int dashStaminaCost
    {
        get { return data.dashStaminaCost; }
    }
    public int doubleJumpStaminaCost
    {
        get { return data.doubleJumpStaminaCost; }
    }

    [Title("Other")]
    public float maxMantleDistance { get { return data.maxMantleDistance; } }
    public float maxClimbHeight
    {
        get { return data.maxClimbHeight; }
    }
    public float minClimbHeight
    {
        get { return data.minClimbHeight; }
    }
    
    [SerializeField]
    private PlayerMovementData data;

    public Elevator currentElevator;

    private void Awake()
    {
        pc = GetComponent<PlayerController>();
        _charCont = GetComponent<CharacterController>();
        playerFeet = transform.Find("Feet");
        playerCamera = GetComponentInChildren<Camera>();
        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        rewiredPlayer = pc.rewiredPlayer;
        // Start runs after every Awake, so the components cached there are available before the
        // first state is entered.
        ChangeState<IdleMovementState>();
        lerpTimer = 0;
    }

    void Update()
    {
        CurrentState.UpdateState();
        
    }

    void FixedUpdate()
    {
        CurrentState.UpdateStateFixed();
        CheckForFallingDamage();
        if (currentElevator != null)
        {
            AddElevatorDelta(currentElevator.elevatorDelta);
        }
    }

    public bool IsGrounded()
    {
        // Grounded means a ray from the feet along the controller's down direction hits a collider
        // within 0.25 units.
        return Physics.Raycast(playerFeet.position, -_charCont.transform.up, 0.25f);
    }

    public void LerpToHeight(float startHeight, float targetHeight, float totalTime)
    {  
        // Each call advances the shared timer by one fixed step, whichever loop calls it, and
        // callers zero lerpTimer before a new blend. Example: a total time of 0.5 with 0.02 steps
        // reaches t = 1 after 25 calls.
        lerpTimer += Time.fixedDeltaTime;
        float t = lerpTimer / totalTime;
        if (t <= 1)
        {
            _charCont.height = Mathf.Lerp(startHeight, targetHeight, t);
            // The center offset keeps the capsule's bottom at local y = -1 for any height: height
            // 2 gives center 0 and height 1 gives center -0.5, both with bottoms at -1.
            _charCont.center = (Vector3.down * (2 - _charCont.height) / 2);

            // The camera sits 0.375 of the height above the center: 0.75 at height 2 and -0.125 at
            // height 1.
            float camHeight = _charCont.center.y + 0.375f * _charCont.height;
            playerCamera.transform.localPosition = new Vector3(0, camHeight, 0);
        }
        else
        {
            // Past the end, the height snaps exactly to the target and the timer resets, which
            // lets callers test for equality with the target height.
            lerpTimer = 0;
            _charCont.height = targetHeight;
            _charCont.center = (Vector3.down * (2 - _charCont.height) / 2);

            float camHeight = _charCont.center.y + 0.375f * _charCont.height;
            playerCamera.transform.localPosition = new Vector3(0, camHeight, 0);
        }
        
    }

    public void ChangeCharacterHeightInstant(float targetHeight)
    {
        _charCont.height = targetHeight;
        _charCont.center = (Vector3.down * (2 - _charCont.height) / 2);
        playerCamera.transform.localPosition = new Vector3(0, _charCont.center.y + 0.375f * _charCont.height, 0);
    }

    public void AddElevatorDelta(Vector3 delta)
    {
        _charCont.Move(delta);
    }

    /// <summary>
    /// The tracker gains 20 per second while falling, so passing 35 takes about 1.75 seconds of
    /// descent. Landing after that deals damage equal to the whole-number downward speed.
    /// </summary>
    public void CheckForFallingDamage()
    {
        if (currentElevator != null) return; //Cancel entirely if on an elevator
        if (IsGrounded() && fallDamageTracker > 35f)
        {
            // The previous step's velocity is used because the gravity step zeroes velocity.y on
            // landing. Example: a previous y of -22.4 gives 22 damage.
            int damageToTake = (Mathf.FloorToInt(prevFrameMoveVector.y * -1));
            pc.stats.TakeDamage(new Damage(null, damageToTake));
            Debug.Log("Landed from a fall!");
            fallDamageTracker = 0;
        }
        else if (velocity.y < 0) 
        {
            fallDamageTracker += 20 * Time.deltaTime;
        }

        // Any rise or standstill restarts the count, so only one continuous fall can reach the
        // threshold.
        if (velocity.y >= 0)
        {
            fallDamageTracker = 0;
        }
        prevFrameMoveVector = velocity;
    }
}
