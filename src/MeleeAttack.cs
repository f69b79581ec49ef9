/*
 * Behavior tree action that stops the NavMeshAgent and calls Attack on the child BaseMeleeAttack,
 * which plays the attack sound. It fails when no target is set and otherwise succeeds in a single
 * tick.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

public class MeleeAttack : Action
{
    public SharedGameObject target;

    public BaseMeleeAttack attack;

    public NavMeshAgent agent;
    public override void OnAwake()
    {
        base.OnAwake();
        attack = transform.GetComponentInChildren<BaseMeleeAttack>();
        agent = GetComponent<NavMeshAgent>();
    }

    public override TaskStatus OnUpdate()
    {
        if (target == null || target.Value == null)
        {
            return TaskStatus.Failure;
        }

        // The agent stays stopped until MeleeEndAttack clears isStopped.
        agent.isStopped = true;
        attack.Attack();
        Debug.Log(gameObject.name + " melee attacking " + target.Value.name);
        return TaskStatus.Success;
    }
}
