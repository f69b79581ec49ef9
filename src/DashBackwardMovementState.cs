/*
 * Dashes along the local positive z axis, moving DashForce times the frame time each step and
 * drawing a five-second debug ray.
 */
using UnityEngine;

public class DashBackwardMovementState : DashMovementState
{
    protected override void Dash()
    {
        base.Dash();
        Vector3 dash = new Vector3(0, 0, DashForce);
        dash = transform.TransformDirection(dash);

        Debug.DrawRay(transform.position, dash, Color.blue, 5f);

        CharCont.Move(dash * Time.deltaTime);
    }
}
