/*
 * Behavior tree action that closes a melee attack. It calls EndAttack on the child BaseMeleeAttack
 * and resumes the NavMeshAgent that MeleeAttack stopped, succeeding in a single tick.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

public class MeleeEndAttack : Action
{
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
        attack.EndAttack();
        // Clearing isStopped lets the agent continue along its current path.
        if (agent.isStopped == true)
        {
            agent.isStopped = false;
        }

        Debug.Log(gameObject.name + "ending melee attack");
        return TaskStatus.Success;
    }
}
