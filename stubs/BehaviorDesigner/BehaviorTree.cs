// Stand-in for Behavior Designer: BehaviorTree, a MonoBehaviour ticking a root Sequence of tasks once per Update.
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour
    {
        // Instantiate deep-copies the tasks and their shared variables (sharing kept) for the copy.
        [SerializeField] Task[] tasks = new Task[0];
        [System.NonSerialized] Sequence root;
        [System.NonSerialized] bool running = true;

        // Host side: the tree's tasks, run in order as the root Sequence.
        public void SetTasks(params Task[] tasks)
        {
            this.tasks = tasks;
            root = null;
        }

        // Stops ticking; a running task gets OnEnd.
        public void DisableBehavior()
        {
            if (running && root != null) root.OnEnd();
            running = false;
        }

        // Ticks again, from the first task.
        public void EnableBehavior()
        {
            if (root != null) root.OnEnd();
            running = true;
        }

        void Update()
        {
            if (!running) return;
            if (root == null) AwakeTasks();
            root.OnUpdate();
        }

        // First tick: each task gets this gameObject/transform, then OnAwake (an exception is
        // logged and the other tasks go on).
        void AwakeTasks()
        {
            root = new Sequence { children = new List<Task>(tasks) };
            List<Task> all = new List<Task>();
            Collect(root, all);
            foreach (Task t in all)
            {
                t.Bind(gameObject);
                try { t.OnAwake(); }
                catch (System.Exception e) { Debug.LogException(e); }
            }
        }

        // The task and every task below it (Sequence children), each once.
        static void Collect(Task task, List<Task> into)
        {
            if (into.Contains(task)) return;
            into.Add(task);
            if (task is Sequence s) foreach (Task c in s.children) Collect(c, into);
        }
    }
}
