using UnityEngine;

/// <summary>
/// Base for things the player uses. Each subclass decides in OnInteract which power and faction
/// checks it makes.
/// </summary>
public class Interactable : MonoBehaviour
{
    public UIManager ui;
    public Factions.Faction usableBy; // Who is allowed to use this Interactable
    public string interactMessage; // What is written to the message log when we Interact a valid entity
    public string unpoweredMessage; // What is written to the message log when something tries to use this without having power
    public string promptText; // What is put on the UI prompt that appears when the player is in proximity
    public float interactCooldownTime;
    public float cooldownTimer;

    [SerializeField] protected bool requiresPower;
    protected PoweredObject poweredObject;

    protected virtual void Start()
    {
        ui = FindObjectOfType<UIManager>();

        // requiresPower follows whether a PoweredObject is attached, replacing the inspector
        // value.
        poweredObject = GetComponent<PoweredObject>();
        if (poweredObject == null)
        {
            requiresPower = false;
        }
        else
        {
            requiresPower = true;
        }
    }

    public void Update()
    {
        // The timer counts down and is clamped at zero by UpdateTimer, so it never goes negative.
        if (cooldownTimer >= 0f)
        {
            UpdateTimer();
        }
    }

    public virtual void OnInteract(GameObject user) { }

    /// <summary>
    /// True when no power is needed, or when the attached PoweredObject reports powered.
    /// </summary>
    public bool CheckForPower()
    {
        if (!requiresPower) // If I don't even need power
        {
            return true;
        }
        if (requiresPower && poweredObject.powered) // I do and I have it
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Does nothing if no UIManager was found at Start.
    /// </summary>
    public void TriggerInteractUI()
    {
        if (ui != null)
        {
            ui.EnableInteractUI();
            ui.SetInteractText(promptText);
        }
    }

    public void UpdateTimer()
    {
        cooldownTimer -= Time.deltaTime;
        if (cooldownTimer < 0)
        {
            cooldownTimer = 0f;
        }
    }
}
