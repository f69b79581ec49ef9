// Stand-in for UnityEngine: Object (fake null, Destroy, Instantiate, FindObjectOfType).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal bool m_Destroyed;
        internal int m_Id = ++nextId;
        string m_Name = "";

        public virtual string name { get => m_Name; set => m_Name = value; }

        public int GetInstanceID() => m_Id;

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && IsNull(this);
        }

        public override int GetHashCode() => m_Id;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Takes effect at the end of the frame (OnDisable, then OnDestroy, children too).
        public static void Destroy(Object obj) => EngineLifecycle.RequestDestroy(obj);

        public static T Instantiate<T>(T original) where T : Object
            => (T)EngineClone.Instantiate(original, false, null, false, default, default);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
            => (T)EngineClone.Instantiate(original, true, parent, false, default, default);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)EngineClone.Instantiate(original, false, null, true, position, rotation);

        // Active objects of loaded scenes only; never prefabs.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in EngineLifecycle.Find(typeof(T))) return (T)o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in EngineLifecycle.Find(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
    }
}
