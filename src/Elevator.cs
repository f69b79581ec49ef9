/*
 * Moves a rigidbody platform between two points with a four-state machine. An interaction, from
 * OnInteract or from the player entering the trigger, calls ActivateElevator, which turns Raised
 * into Lowering or Lowered into Raising. FixedUpdate then advances the lerp on each physics step
 * until the platform arrives and settles. Update can count time spent away from initialState and
 * send the platform back. elevatorDelta exposes the displacement of each step, and the trigger
 * callbacks set this elevator on the scene's PlayerMovement.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class Elevator : Interactable
{

    public enum State
    {
        Raising,
        Raised,
        Lowering,
        Lowered
    }

    [SerializeField] State initialState;
    [SerializeField] State state;

    [SerializeField] bool returnToInitialState;
    [SerializeField] float returnTime;
    [SerializeField] float returnTimer;

    [SerializeField] Vector3 raisedPos;
    [SerializeField] Vector3 loweredPos;

    [SerializeField] float totalLerpTime;
    float timeStartedLerping;
    float currentLerpingTime;

    public Vector3 elevatorDelta { get; private set; }

    Transform cachedParent;

    [SerializeField] Rigidbody rb;
    PlayerMovement playerMovement;
    [SerializeField] public AudioSource audioSource;
    [SerializeField][FormerlySerializedAs("moveclip")] public AudioClip moveClip;

    void Start()
    {
        // Runs Interactable.Start first, so poweredObject and requiresPower are set before any
        // interaction can reach CheckForPower.
        base.Start();

        rb = GetComponent<Rigidbody>();
        playerMovement = FindObjectOfType<PlayerMovement>();

        state = initialState;
        audioSource.clip = moveClip;

        // Raise and Lower positions are stored as local positions, but we need world positions for these lerps
        raisedPos = transform.TransformPoint(raisedPos);
        loweredPos = transform.TransformPoint(loweredPos);
    }

    void Update()
    {
        // We don't return to the rest state if:
        // 1) We haven't been activated
        // 2) We're already in a raising/lowering state
        if (returnToInitialState && (state != initialState && state != State.Lowering && state != State.Raising))
        {
            // The timer only counts while the platform rests in the end state that is not
            // initialState. For example, with returnTime 3 the platform heads back three seconds
            // after it arrives.
            returnTimer += Time.deltaTime;
            if (returnTimer >= returnTime)
            {
                returnTimer = 0f;
                ActivateElevator();
            }
        }
    }

    void FixedUpdate()
    {
        switch (state)
        {
            case State.Raising:
                RaiseElevator();
                break;
            case State.Lowering:
                LowerElevator();
                break;
            default:
                if (audioSource.isPlaying)
                {
                    audioSource.Stop();
                }
                // Zeroed whenever the platform is parked, so a reader of elevatorDelta sees no
                // motion between trips.
                elevatorDelta = new Vector3(0f, 0f, 0f);
                break;
        }
    }

    public override void OnInteract(GameObject user)
    {
        base.OnInteract(user);

        if (!CheckForPower())
        {
            if (unpoweredMessage != "")
            {
                GameController.Instance.log.AddMessageToQueue(unpoweredMessage);
            }
            return;
        }

        // A user of a non-matching faction is ignored without any message, after the power check
        // has passed.
        if(Factions.FactionMatches(usableBy, user))
        {
            ActivateElevator();
        }
    }

    void ActivateElevator()
    {
        returnTimer = 0f;
        audioSource.Play();
        // Raising and Lowering match no case, so a moving platform can't be reversed mid-trip,
        // though the sound still restarts.
        switch (state)
        {
            case State.Raised:
                currentLerpingTime = 0f;
                state = State.Lowering;
                break;
            case State.Lowered:
                currentLerpingTime = 0f;
                state = State.Raising;
                break;
        }
    }

    bool LerpElevator(Vector3 startPos, Vector3 endPos)
    {
        currentLerpingTime += Time.fixedDeltaTime; // Use Fixed Delta time since this movement affects physics. Otherwise there are jitter issues when moving
        // Example: with totalLerpTime 2 and a 0.02 s fixed step, perc reaches 1 after 100 steps. A
        // totalLerpTime of 0 makes perc infinite, which finishes the trip in one step.
        float perc = currentLerpingTime / totalLerpTime;

        Vector3 lerpPos = Vector3.Lerp(startPos, endPos, perc);
        // Measured against the current position before the move, so it equals the displacement
        // this step applies.
        elevatorDelta = lerpPos - transform.position;
        rb.MovePosition(lerpPos);

        // Vector3.Lerp clamps perc to 1, so the last step lands exactly on endPos even when perc
        // overshoots.
        if (perc >= 1f)
        {
            return true;
        }

        return false;
    }

    void RaiseElevator()
    {
        if (LerpElevator(loweredPos, raisedPos))
        {
            state = State.Raised;
            currentLerpingTime = 0f;
        }
    }

    void LowerElevator()
    {
        if (LerpElevator(raisedPos, loweredPos))
        {
            state = State.Lowered;
            currentLerpingTime = 0f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Entering the trigger both registers the elevator and activates it, so a rider starts
            // it automatically, subject to the power and faction checks.
            playerMovement.currentElevator = this;
            OnInteract(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerMovement.currentElevator = null;
        }
    }
}
