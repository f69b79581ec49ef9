// Stand-in for Behavior Designer: the Unity tag CompareTag conditional (the namespace src imports).
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Unity.UnityTag
{
    public class CompareTag : Conditional
    {
        public SharedGameObject targetGameObject;
        public SharedString tag;

        public override TaskStatus OnUpdate()
        {
            GameObject target = targetGameObject != null && targetGameObject.Value != null ? targetGameObject.Value : gameObject;
            return tag != null && target.CompareTag(tag.Value) ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
