// Stand-in helpers for the scene files: what a scene in the editor would hold is set here in code.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    // Helpers the scene builders use to make objects and set the fields a scene file would hold.
    public static class Build
    {
        public static GameObject Obj(string name, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public static GameObject Obj(string name, Vector3 position, Transform parent = null)
        {
            GameObject go = Obj(name, parent);
            go.transform.position = position;
            return go;
        }

        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(field, flags);
                if (f != null) { f.SetValue(target, value); return; }
                PropertyInfo p = t.GetProperty(field, flags);
                if (p != null && p.CanWrite) { p.SetValue(target, value); return; }
            }
            throw new MissingMemberException(target.GetType().Name, field);
        }

        public static T Get<T>(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(field, flags);
                if (f != null) return (T)f.GetValue(target);
                PropertyInfo p = t.GetProperty(field, flags);
                if (p != null) return (T)p.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, field);
        }

        public static T Data<T>() where T : ScriptableObject
        {
            return ScriptableObject.CreateInstance<T>();
        }
    }
}
