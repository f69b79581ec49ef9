/*
 * Bobs the object vertically on a sine wave around its start position while the parent
 * PlayerMovement is walking or sprinting; otherwise it stays where it was left.
 */
using UnityEngine;

public class HeadBob : MonoBehaviour
{
    public float amplitude;
    public float period;
    public Vector3 startPos;
    PlayerMovement state;

    void Start()
    {
        startPos = transform.localPosition; //position of head bob at start (height at time 0)
        state = GetComponentInParent<PlayerMovement>();
    }

    public void Update()
    {
        if (state.CurrentState.GetType() == typeof(WalkingMovementState))
        {
            UpdateHeadBob(amplitude, period); //standard period and amplitude
        }
        else if (state.CurrentState.GetType() == typeof(SprintingMovementState))
        {
            UpdateHeadBob(amplitude * 2.0f, period); //amplitude doubled when sprinting
        }
    }

    public void UpdateHeadBob(float amplitude, float period)
    {
        // The sine argument advances 1/period per second, so one full bob takes 2π·period seconds,
        // e.g. period 0.1 gives about 0.63 s.
        var time = Time.timeSinceLevelLoad / period;
        var stepping = amplitude * Mathf.Sin(time);
        transform.localPosition = startPos + Vector3.up * stepping;
    }
}
