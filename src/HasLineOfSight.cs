/*
 * Behavior tree condition that casts a ray from this agent toward the target on hitLayerMask. It
 * succeeds only when the first collider hit has the target's tag.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class HasLineOfSight : Conditional
{
    public SharedTransform target;

    public LayerMask hitLayerMask;

    public override TaskStatus OnUpdate()
    {
        Vector3 dir = (target.Value.position - transform.position).normalized;
        Ray ray = new Ray(transform.position, dir);
        if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, hitLayerMask))
        {
            // The check compares tags, so any object sharing the target's tag counts as seen, not
            // only the target itself.
            if (hit.transform.CompareTag(target.Value.tag))
            {
                return TaskStatus.Success;
            }

        }

        return TaskStatus.Failure;
        
    }
}
