/*
 * Moves the player in a straight line from where the state began to owner.mantleTarget over
 * owner.totalMantleTime, then returns to Idle. The CharacterController is disabled meanwhile so
 * transform.position can be set directly, and Exit re-enables it and clears the target.
 */
using System;
using UnityEngine;

public class MantleMovementState : PlayerMovementState
{
    [SerializeField]
    private float mantleTimer;

    Vector3 startPos;

    public override void Enter()
    {
        base.Enter();
        mantleTimer = 0;
        startPos = transform.position;

        CharCont.enabled = false; //Walk straight through things
    }
    public override void Exit()
    {
        base.Exit();
        owner.mantleTarget = null;
        mantleTimer = 0;

        CharCont.enabled = true;
    }
    public override void UpdateStateFixed()
    {
        base.UpdateStateFixed();
        UpdateMantleLerp();
    }

    private void UpdateMantleLerp()
    {
        if (!owner.mantleTarget.HasValue) throw new Exception("No mantle target, how'd we get here?");

        mantleTimer += Time.fixedDeltaTime;
        // Example: with a total of 0.5, a timer of 0.25 gives t = 0.5, halfway to the target.
        float t = mantleTimer / owner.totalMantleTime;
        if(t < 1)
        {
            Vector3 intermediateLocation = Vector3.Lerp(startPos, (Vector3)owner.mantleTarget, t);
            transform.position = intermediateLocation;
        }
        else
        {
            owner.ChangeState<IdleMovementState>();
        }
    }
}
