/*
 * Base for timed dashes: each fixed step adds one fixed time step to dashTimer and calls the
 * overridable Dash while the timer stays below owner.totalDashTime, then switches to Idle.
 * Subclasses supply the direction, and Enter and Exit zero the timer so each dash starts fresh.
 */
using UnityEngine;

public class DashMovementState : PlayerMovementState
{
    public float TotalDashTime
    {
        get { return owner.totalDashTime; }
    }
    public float DashForce
    {
        get { return owner.dashForce; }
    }

    public float dashTimer;
    public void OnEnable()
    {


    }

    public override void Enter()
    {
        Debug.Log("Dash!");
        base.Enter();
        dashTimer = 0;
    }
    public override void Exit()
    {
        base.Exit();

        dashTimer = 0;
    }

    public override void UpdateStateFixed()
    {
        base.UpdateStateFixed();
        dashTimer += Time.fixedDeltaTime;
        if (dashTimer < TotalDashTime)
        {
            Dash();
        }
        else
        {
            owner.ChangeState<IdleMovementState>();
        }
    }

    protected virtual void Dash()
    {

    }
}
