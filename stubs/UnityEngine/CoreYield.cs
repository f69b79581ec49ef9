// Stand-in for UnityEngine: Coroutine and the yield instructions (WaitForSeconds, AsyncOperation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal object m_Wait;          // what the last yield returned
        internal int m_ReadyFrame;       // not resumed before this frame
        internal float m_ResumeAt;       // for WaitForSeconds
        internal List<Coroutine> m_Waiters = new List<Coroutine>();

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal bool m_Done;
        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : 0f;
    }
}
