// Stand-in for UnityEngine: MonoBehaviour (coroutines, Invoke) and its lifecycle state.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;       // Awake has run
        internal bool m_OnEnabled;    // OnEnable has run without a matching OnDisable
        internal bool m_Started;      // Start has run
        internal bool m_Deferred;     // waiting for the scene (or clone) being built to finish

        public Coroutine StartCoroutine(IEnumerator routine) => EngineCoroutines.Start(this, routine);

        // Calls methodName on this behaviour after `time` seconds of scaled time.
        public void Invoke(string methodName, float time) => EngineCoroutines.AddInvoke(this, methodName, time);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(System.Type type)
        {
            ScriptableObject so = (ScriptableObject)System.Activator.CreateInstance(type, true);
            EngineSerialization.ApplyDefaults(so);
            EngineLifecycle.RegisterScriptableObject(so);
            return so;
        }
    }
}
