/*
 * Behavior tree action that stops the NavMeshAgent and gives the target's transform to the child
 * BaseRangedAttack, which fires a projectile at it after a short delay. It fails when no target is
 * set and otherwise succeeds in a single tick.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

public class RangedAttack : Action
{
    public SharedGameObject target;

    public BaseRangedAttack attack;

    public NavMeshAgent agent;

    public override void OnAwake()
    {
        base.OnAwake();
        attack = transform.GetComponentInChildren<BaseRangedAttack>();
        agent = GetComponent<NavMeshAgent>();
    }

    public override TaskStatus OnUpdate()
    {
        if (target == null || target.Value == null)
        {
            return TaskStatus.Failure;
        }

        // The agent stays stopped until RangedEndAttack clears isStopped.
        agent.isStopped = true;
        attack.Attack(target.Value.transform);
        Debug.Log(gameObject.name + " ranged attacking " + target.Value.name);
        return TaskStatus.Success;
    }
}
