// Stand-in for Behavior Designer: Wait, running until waitDuration seconds of scaled time have passed.
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public class Wait : Action
    {
        public SharedFloat waitDuration = 1;
        float startTime;

        public override void OnStart()
        {
            startTime = Time.time;
        }

        public override TaskStatus OnUpdate()
        {
            float duration = waitDuration == null ? 0f : waitDuration.Value;
            return Time.time - startTime >= duration - 1e-5f ? TaskStatus.Success : TaskStatus.Running;
        }
    }
}
