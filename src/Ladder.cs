/*
 * Trigger volume that puts an entering Player-tagged object into the climbing movement state and
 * returns it to idle on exit; that object must carry PlayerMovement.
 */
using UnityEngine;

public class Ladder : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerMovement>().ChangeState<ClimbingMovementState>();
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerMovement>().ChangeState<IdleMovementState>();
        }
    }
}
