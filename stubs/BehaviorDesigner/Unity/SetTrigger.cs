// Stand-in for Behavior Designer: the Unity Animator SetTrigger task (targetGameObject, or this one, gets the trigger).
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Unity.UnityAnimator
{
    public class SetTrigger : Action
    {
        public SharedGameObject targetGameObject;
        public SharedString trigger;

        public override TaskStatus OnUpdate()
        {
            GameObject target = targetGameObject.Value != null ? targetGameObject.Value : gameObject;
            Animator animator = target.GetComponent<Animator>();
            if (animator == null)
            {
                Debug.LogWarning("Animator is null on " + target.name);
                return TaskStatus.Failure;
            }
            animator.SetTrigger(trigger.Value);
            return TaskStatus.Success;
        }
    }
}
