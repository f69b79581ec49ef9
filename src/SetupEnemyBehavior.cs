/*
 * Behavior tree action that, when the task wakes, stores this agent's first child object in the
 * shared meshReference variable.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.AI;

public class SetupEnemyBehavior : Action
{
    public SharedGameObject meshReference;

    public override void OnAwake()
    {
        base.OnAwake();

        meshReference.SetValue(transform.GetChild(0).gameObject);
    }
}
