// Stand-in for Behavior Designer: Task (the base of every task), TaskStatus, and the Action and Conditional kinds.
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    public abstract class Task
    {
        protected GameObject gameObject;
        protected Transform transform;

        internal void Bind(GameObject go)
        {
            gameObject = go;
            transform = go.transform;
        }

        protected T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnEnd() { }
    }

    public abstract class Action : Task { }

    public abstract class Conditional : Task { }
}
