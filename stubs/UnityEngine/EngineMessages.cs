// Stand-in for UnityEngine: messages (Awake, Update, OnTriggerEnter, SendMessage...) found by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class EngineMessages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        // The method on the most derived class that declares `name` (public or not), preferring one
        // that takes argc arguments, then one with none.
        static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && !EngineSerialization.IsEngineBase(t); t = t.BaseType)
            {
                MethodInfo exact = null, none = null, one = null;
                foreach (MethodInfo m in t.GetMethods(EngineSerialization.Declared))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argc) exact = m;
                    else if (n == 0) none = m;
                    else if (n == 1 && argc == 0) one = m;
                }
                found = exact ?? none ?? one;
                if (found != null) break;
            }
            cache[key] = found;
            return found;
        }

        // Calls the message if the object has it; exceptions are logged. Returns whether it was found.
        internal static bool Call(Object target, string name, params object[] args)
        {
            if (args == null) args = new object[] { null };
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] a;
            if (ps.Length == 0) a = null;
            else if (ps.Length == args.Length) a = args;
            else
            {
                Type pt = ps[0].ParameterType;
                a = new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
            }
            try
            {
                object r = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, a, null);
                if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
            return true;
        }
    }
}
