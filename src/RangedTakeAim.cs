/*
 * Behavior tree action that sends the aim trigger when the task wakes. It then returns Running
 * while the base animator layer plays the aiming state and succeeds once that state is left.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class RangedTakeAim : Action
{
    public BaseRangedAttack attack;
    public override void OnAwake()
    {
        base.OnAwake();
        attack = transform.GetComponentInChildren<BaseRangedAttack>();
        attack.Aim();
    }

    public override TaskStatus OnUpdate()
    {
        if(attack.anim.GetCurrentAnimatorStateInfo(0).IsName("aiming"))
                return TaskStatus.Running;

        return TaskStatus.Success;
    }
}
