/*
 * Behavior tree action that finishes a ranged attack by calling EndAttack on the child
 * BaseRangedAttack and letting the NavMeshAgent move again, succeeding in a single tick.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

public class RangedEndAttack : Action
{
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
        attack.EndAttack();
        // Unlike the melee version, this clears isStopped without checking it first, with the same
        // result.
        agent.isStopped = false;
        Debug.Log(gameObject.name + "ending ranged attack");
        return TaskStatus.Success;
    }
}
