using UnityEngine;

/// <summary>
/// Eases the weapon around its start position while walking, sprinting or moving crouched. In any
/// other state it is left where it last was.
/// </summary>
public class WeaponBob : MonoBehaviour
{
    public float amplitude;
    public float period;
    public Vector3 startPos;
    Vector3 velocity;
    PlayerMovement state;

    void Start()
    {
        startPos = transform.localPosition; //position of weapon at start
        state = GetComponentInParent<PlayerMovement>();
    }

    public void Update()
    {
        if (state.CurrentState.GetType() == typeof(WalkingMovementState))
        {
            UpdateWeaponBob(amplitude, period); //standard period and amplitude
        }
        else if (state.CurrentState.GetType() == typeof(SprintingMovementState))
        {
            UpdateWeaponBob(amplitude * 2.0f, period); //amplitude doubled when sprinting
        }
        else if (state.CurrentState.GetType() == typeof(CrouchingMovementState) && state.velocity != Vector3.zero)
        {
            UpdateWeaponBob(amplitude * 0.5f, period); //amplitude halved when crouching
        }
    }

    public void UpdateWeaponBob(float amplitude, float period)
    {
        // period stretches time, so a larger period slows the bob. It must be non-zero.
        float time = Time.timeSinceLevelLoad / period; //time since the level loaded, scaled by the period
        float steppingX = 0; //default x pos to start
        float steppingY = 0; //default y pos to start

        // Twice the x frequency traces a figure-eight. With period 0.5, one sideways swing takes
        // about 3.1 s and one vertical swing about 1.6 s.
        steppingY += amplitude * Mathf.Sin(time * 2.0f); //y does double frequency
        steppingX += amplitude * Mathf.Sin(time); //x represented by a sin function because it goes from negative to positive

        //SmoothDamp so it goes from current pos to start + sine wave motion, with velocity (easing).
        transform.localPosition = Vector3.SmoothDamp(transform.localPosition, startPos + new Vector3(steppingX, steppingY, 0), ref velocity, 0.1f);


    }
}
