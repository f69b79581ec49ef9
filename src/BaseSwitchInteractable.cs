using UnityEngine;

public class BaseSwitchInteractable : Interactable
{
    // set to true if the switch starts on
    [SerializeField] protected bool initialState;

    // current state of switch
    [SerializeField] protected bool currentState;

    // true = base state, false = toggled
    [SerializeField] protected bool activated;

    // array of objects for the switch to interact with
    [SerializeField] protected GameObject[] targets;
    
    [SerializeField] protected Material inactiveMat;
    [SerializeField] protected Material activeMat;

    [SerializeField] protected Renderer r;

    [SerializeField] protected AudioSource audioSource;
    [SerializeField] protected AudioClip activateNoise;
    /// <summary>
    /// Only currentState is set from initialState at start; activated keeps its Inspector value.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        currentState = initialState;
    }

    /// <summary>
    /// Toggle model glow
    /// </summary>
    protected void SwapMaterials(bool active)
    {
        // Glows when the requested state equals activated, so a switch whose activated flag is
        // false glows when turned off.
        if (active == activated)
            r.material = activeMat;
        else
            r.material = inactiveMat;
    }
}
