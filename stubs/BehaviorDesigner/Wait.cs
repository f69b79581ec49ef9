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
            return Time.time - startTime >= waitDuration.Value - 1e-5f ? TaskStatus.Success : TaskStatus.Running;
        }
    }
}
