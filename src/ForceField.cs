/*
 * Barrier whose collider, renderer and hum sound are switched together by ToggleForceField, which
 * runs after a faction-matched interaction. With returnToInitialState set, it switches itself back
 * after returnTime seconds away from initialState.
 */
using UnityEngine;

public class ForceField : Interactable
{
    [SerializeField] bool active;
    [SerializeField] bool initialState;

    [SerializeField] bool returnToInitialState;
    [SerializeField] float returnTime;
    [SerializeField] float returnTimer;

    [SerializeField] Collider col;
    [SerializeField] Renderer r;
    [SerializeField] AudioSource audioSource;

    [SerializeField] AudioClip humSFX;

    protected override void Start()
    {
        base.Start();
        // Only active is taken from initialState. col and r keep their authored enabled flags and
        // are inverted on each toggle, so they must start in the state that matches initialState.
        active = initialState;
        audioSource.clip = humSFX;
        if (active)
        {
            audioSource.Play();
        }
    }

    void Update()
    {
        // We don't return to the rest state if we haven't been activated
        if (returnToInitialState && (active != initialState))
        {
            // Counts from the last toggle, because ToggleForceField resets returnTimer.
            returnTimer += Time.deltaTime;
            if (returnTimer >= returnTime)
            {
                returnTimer = 0f;
                ToggleForceField();
            }
        }
    }

    public override void OnInteract(GameObject user)
    {
        base.OnInteract(user);

        if (Factions.FactionMatches(usableBy, user))
        {
            ToggleForceField();
        }
    }

    void ToggleForceField()
    {
        returnTimer = 0f;
        active = !active;
        col.enabled = !col.enabled;
        r.enabled = !r.enabled;
        if (active)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
        }
    }
}
