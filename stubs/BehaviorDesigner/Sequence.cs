// Stand-in for Behavior Designer: Sequence, running its children in order, one tick of the current child per tick.
using System.Collections.Generic;

namespace BehaviorDesigner.Runtime.Tasks
{
    public class Sequence : Task
    {
        public List<Task> children = new List<Task>();
        int index;
        bool childStarted;

        // Success moves to the next child (the sequence succeeds after the last); Failure fails the
        // sequence; Running waits. Either end leaves the sequence ready to start over.
        public override TaskStatus OnUpdate()
        {
            if (children.Count == 0) return TaskStatus.Success;
            Task child = children[index];
            if (!childStarted)
            {
                childStarted = true;
                child.OnStart();
            }
            TaskStatus status = child.OnUpdate();
            if (status == TaskStatus.Running || status == TaskStatus.Inactive) return TaskStatus.Running;
            childStarted = false;
            child.OnEnd();
            if (status == TaskStatus.Failure)
            {
                index = 0;
                return TaskStatus.Failure;
            }
            index++;
            if (index < children.Count) return TaskStatus.Running;
            index = 0;
            return TaskStatus.Success;
        }

        // Stops a child that is running (OnEnd) and goes back to the first child.
        public override void OnEnd()
        {
            if (childStarted)
            {
                childStarted = false;
                Task child = children[index];
                child.OnEnd();
            }
            index = 0;
        }
    }
}
