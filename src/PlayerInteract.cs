using UnityEngine;
using Rewired;
using Sirenix.OdinInspector;

/// <summary>
/// Casts a ray from the screen centre each frame to show sign and interact prompts and to pass
/// Interact presses to whatever is faced.
/// </summary>
public class PlayerInteract : MonoBehaviour
{

    public PlayerController pc;
    private Player player;

    [SerializeField] PlayerMovementData data;
    private float interactRange { get { return data.interactRange; } }

    public Transform currentHitObject;
    public Transform prevHitObject;


    void Start()
    {
        pc = GetComponent<PlayerController>();
        player = ReInput.players.GetPlayer(0);
    }
    private void Update()
    {
        // Keeping last frame's target lets ProcessHitObject show a prompt only when the target
        // changes.
        prevHitObject = currentHitObject;
        // The range is data.interactRange, so data must be assigned.
        if (Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out RaycastHit hit, interactRange)
            && (hit.transform.GetComponent<ReadableSign>() != null || hit.transform.GetComponent<Interactable>() != null))
        {
            ProcessHitObject(hit);       
            if (player.GetButtonDown("Interact")) //interact
            {
                ProcessInteractableObject(hit);
            }
        }
        else
        {
            currentHitObject = null; //Necessary for the text to disappear when not facing a ReadableSign or an Interactable
            GameController.Instance.ui.DisableSignUI();
            GameController.Instance.ui.DisableInteractUI();
        }
    }
    

    void ProcessHitObject(RaycastHit hit)
    {
        if (hit.transform.GetComponent<ReadableSign>() != null) //we hit a readable sign
        {
            currentHitObject = hit.transform;
            if (currentHitObject == prevHitObject) { return; } //if we're still on the sign after playing the text, just leave and don't play it again 
            hit.transform.GetComponent<ReadableSign>().TriggerSignUI();
        }

        if (hit.transform.GetComponent<Interactable>() != null) //if its interactable
        {
            currentHitObject = hit.transform;
            if (currentHitObject == prevHitObject) { return; } //if we're still on the sign after playing the text, just leave and don't play it again 
            hit.transform.GetComponent<Interactable>().TriggerInteractUI();
        }
    }

    void ProcessInteractableObject(RaycastHit hit)
    {
        if (hit.transform.GetComponent<Interactable>() != null) //if its interactable
        {
            // Uses currentHitObject, which ProcessHitObject has just set to this hit because it
            // has an Interactable.
            currentHitObject.GetComponent<Interactable>().OnInteract(this.gameObject);
        }
    }
}
