/*
 * Door that slides between two points with a four-state machine: ActivateDoor turns Open into
 * Closing or Closed into Opening, and FixedUpdate advances the move. OnInteract checks power
 * first. When the door is locked, it then checks for the key named keyName, and on success unlocks
 * the door for good and restores mat1. Finally it checks faction. Update can send the door back
 * after returnTime seconds away from initialState, and the ObjectMaterialToggle on the same object
 * shows the locked look.
 */
using UnityEngine;

public class SlidingDoor : Interactable
{

    public enum State
    {
        Opening,
        Open,
        Closing,
        Closed
    }

    [SerializeField] State initialState;
    [SerializeField] State state;

    [SerializeField] bool returnToInitialState;
    [SerializeField] float returnTime;
    [SerializeField] float returnTimer;

    [SerializeField] Vector3 openPos;
    [SerializeField] Vector3 closedPos;

    [SerializeField] Collider col;

    [SerializeField] float totalLerpTime;
    float timeStartedLerping;
    float currentLerpingTime;

    public AudioSource audioSource;
    public AudioClip moveClip;
    public bool locked;
    public string keyName;
    private string lockedMessage;
    private string unlockMessage;

    public ObjectMaterialToggle matToggle;

    void Start()
    {
        // Runs Interactable.Start, which sets poweredObject and requiresPower before the power
        // check in OnInteract can run.
        base.Start();

        state = initialState;

        // Open and Close positions are stored as local positions, but we need world positions for these lerps
        openPos = transform.TransformPoint(openPos);
        closedPos = transform.TransformPoint(closedPos);

        audioSource.clip = moveClip;

        // A locked door needs an ObjectMaterialToggle on this same object, otherwise the call
        // below fails.
        matToggle = GetComponent<ObjectMaterialToggle>();
        if (locked)
        {
            matToggle.SetToAlternateMaterial();
        }
        // Built from keyName, so these messages are never empty. Example: keyName "Red Key" gives
        // "Locked. You need the Red Key."
        lockedMessage = "Locked. You need the " + keyName + ".";
        unlockMessage = "You unlock the door with the " + keyName + ".";
    }

    void Update()
    {
        // We don't return to the rest state if:
        // 1) We haven't been activated
        // 2) We're already in a opening/closing state
        if (returnToInitialState && (state != initialState && state != State.Closing && state != State.Opening))
        {
            // Counts only while the door rests in the non-initial end state. Unlike the elevator,
            // ActivateDoor doesn't reset returnTimer, so a manual trip can leave time over from an
            // earlier wait.
            returnTimer += Time.deltaTime;
            if (returnTimer >= returnTime)
            {
                returnTimer = 0f;
                ActivateDoor();
            }
        }
    }

    void FixedUpdate()
    {
        switch (state)
        {
            case State.Opening:
                OpenDoor();
                break;
            case State.Closing:
                CloseDoor();
                break;
            default:
                // The sound is stopped once the door rests, since ActivateDoor starts it for each
                // trip.
                if (audioSource.isPlaying)
                {
                    audioSource.Stop();
                }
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

        if (locked)
        {
            if (!CheckForKey())
            {
                if (lockedMessage != "")
                {
                    GameController.Instance.log.AddMessageToQueue(lockedMessage);
                }
                return;
            }
            else
            {
                // The door unlocks before the faction check, so a user of another faction clears
                // the lock without moving the door while the player holds the key.
                locked = false;
                matToggle.SetToInitialMaterial();
                if (unlockMessage != "")
                {
                    GameController.Instance.log.AddMessageToQueue(unlockMessage);
                }
            }
        }

        if(Factions.FactionMatches(usableBy, user))
        {
            ActivateDoor();
        }
    }

    void ActivateDoor()
    {
        audioSource.Play();
        // Calls made while Opening or Closing match no case, so the door can't reverse mid-move.
        switch (state)
        {
            case State.Open:
                currentLerpingTime = 0f;
                state = State.Closing;
                // The first step of travel runs right here, in the same call, instead of waiting
                // for the next FixedUpdate.
                CloseDoor();
                break;
            case State.Closed:
                currentLerpingTime = 0f;
                state = State.Opening;
                OpenDoor();
                break;
        }
    }

    bool LerpDoor(Vector3 startPos, Vector3 endPos)
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step. Example: totalLerpTime 1.5 at
        // 0.02 s per step takes 75 steps.
        currentLerpingTime += Time.deltaTime;
        float perc = currentLerpingTime / totalLerpTime;

        // Sets the transform directly; Lerp clamps perc, so the final step lands exactly on
        // endPos.
        transform.position = Vector3.Lerp(startPos, endPos, perc);

        if (perc >= 1f)
        {
            return true;
        }

        return false;
    }

    void OpenDoor()
    {
        if (LerpDoor(closedPos, openPos))
        {
            state = State.Open;
            currentLerpingTime = 0f;
        }
    }

    void CloseDoor()
    {
        if (LerpDoor(openPos, closedPos))
        {
            state = State.Closed;
            currentLerpingTime = 0f;
        }
    }

    bool CheckForKey()
    {
        // Checks the player controller's inventory, not the user who interacted.
        return GameController.Instance.pc.inventory.HasKey(keyName);
    }
}
