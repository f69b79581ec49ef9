// Stand-in for UnityEngine: running coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class EngineCoroutines
    {
        const float Epsilon = 0.0001f; // float time sums: 7 steps of 0.02 s count as 0.14 s
        static readonly List<Coroutine> running = new List<Coroutine>();
        sealed class PendingInvoke { public MonoBehaviour Owner; public string Method; public float Due; }
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

        internal static void Reset() { running.Clear(); invokes.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.m_GameObject == null || owner.m_GameObject.m_IsPrefab || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine };
            running.Add(co);
            Step(co);
            return co;
        }

        // Runs the routine to its next yield and records what it waits for.
        static void Step(Coroutine co)
        {
            if (co.m_Done) return;
            bool more;
            try { more = co.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); Finish(co); return; }
            if (co.m_Done) return;
            if (!more) { Finish(co); return; }
            object y = co.m_Routine.Current;
            co.m_Wait = y;
            co.m_ReadyFrame = Time.frameCount + 1;
            if (y is WaitForSeconds w) co.m_ResumeAt = Time.time + w.m_Seconds;
            else if (y is Coroutine inner)
            {
                if (!inner.m_Done) inner.m_Waiters.Add(co);
            }
            else if (y is IEnumerator nested)
            {
                Coroutine child = new Coroutine { m_Owner = co.m_Owner, m_Routine = nested };
                co.m_Wait = child;
                child.m_Waiters.Add(co);
                running.Add(child);
                Step(child);
            }
        }

        // A finished coroutine resumes at once the coroutines that were waiting for it.
        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            List<Coroutine> waiters = co.m_Waiters;
            co.m_Waiters = new List<Coroutine>();
            foreach (Coroutine w in waiters)
                if (!w.m_Done && ReferenceEquals(w.m_Wait, co)) Step(w);
        }

        static bool Ready(Coroutine co)
        {
            if (Time.frameCount < co.m_ReadyFrame) return false;
            switch (co.m_Wait)
            {
                case Coroutine inner: return inner.m_Done;
                case AsyncOperation op: return op.isDone;
                case WaitForSeconds _: return Time.time >= co.m_ResumeAt - Epsilon;
                // WaitForEndOfFrame and WaitForFixedUpdate land here and resume on the next Tick.
                // Unity resumes them at the end of the same frame or at the next physics step.
                default: return true;
            }
        }

        // The frame's coroutine step.
        internal static void Tick()
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.m_Done) continue;
                if (Object.IsNull(co.m_Owner)) { co.m_Done = true; continue; }
                if (Ready(co)) Step(co);
            }
            running.RemoveAll(c => c.m_Done);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running)
                if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
        }

        // The behaviour is destroyed: its coroutines and pending Invokes end.
        internal static void Forget(MonoBehaviour owner)
        {
            StopAll(owner);
            invokes.RemoveAll(i => ReferenceEquals(i.Owner, owner));
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new PendingInvoke { Owner = owner, Method = method, Due = Time.time + time });
        }

        // The frame's Invoke step.
        internal static void TickInvokes()
        {
            foreach (PendingInvoke inv in invokes.ToArray())
            {
                if (Time.time < inv.Due - Epsilon) continue;
                invokes.Remove(inv);
                if (Object.IsNull(inv.Owner)) continue;
                if (!EngineMessages.Call(inv.Owner, inv.Method))
                    Debug.LogError("Trying to Invoke method: " + inv.Owner.GetType().Name + "." + inv.Method + " couldn't be called.");
            }
        }
    }
}
