// Stand-in for UnityEngine: which fields Unity serializes, and the defaults a loaded object gets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class EngineSerialization
    {
        internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly Assembly Stubs = typeof(Object).Assembly;

        // The engine's own base classes: their fields are engine state, never copied or defaulted, and their methods are no messages.
        internal static bool IsEngineBase(Type t) =>
            t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) ||
            t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(GameObject) || t == typeof(object);

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared)) yield return f;
        }

        // Public or [SerializeField], not [NonSerialized] or readonly (Fields yields no static ones).
        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        // Odin's SerializedMonoBehaviour / SerializedScriptableObject serialize fields of any type.
        internal static bool IsOdin(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
                if (t.Namespace != null && t.Namespace.StartsWith("Sirenix") && t.Name.StartsWith("Serialized")) return true;
            return false;
        }

        internal static bool IsSystemType(Type t) => t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System."));

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        // A class Unity serializes by value: [Serializable] (not from System), UnityEvents and UnityEngine's own value classes.
        internal static bool IsSerializableClass(Type t)
        {
            if (!t.IsClass || t.IsAbstract || t.IsArray || t == typeof(string)) return false;
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || IsSystemType(t)) return false;
            if (t.Assembly == Stubs && t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) return true;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // Whether Unity would serialize a user field of this type.
        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Nested containers pass this check, so a field of type int[][] or List<List<int>>
            // counts as serialized here, while Unity serializes neither.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (IsList(t)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsValueType) return t.Assembly == Stubs || (!IsSystemType(t) && t.IsDefined(typeof(SerializableAttribute), false));
            return IsSerializableClass(t);
        }

        internal static void ApplyDefaults(object o) => Defaults(o, 0, IsOdin(o.GetType()));

        static void Defaults(object o, int depth, bool odin)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in Fields(o.GetType()))
            {
                if (f.DeclaringType.Assembly == Stubs || !IsSerializedField(f)) continue;
                Type ft = f.FieldType;
                if (!odin && !IsSerializableType(ft)) continue;
                object v = f.GetValue(o);
                if (v == null)
                {
                    v = NewDefault(ft, odin);
                    if (v == null) continue;
                    f.SetValue(o, v);
                }
                DefaultsInside(v, depth);
            }
        }

        static void DefaultsInside(object v, int depth)
        {
            if (v is string || v is Object) return;
            if (v is IList list && (v is Array || IsList(v.GetType())))
            {
                foreach (object e in list) if (e != null && IsSerializableClass(e.GetType())) Defaults(e, depth + 1, false);
            }
            else if (IsSerializableClass(v.GetType()) && v.GetType().Assembly != Stubs) Defaults(v, depth + 1, false);
        }

        static object NewDefault(Type t, bool odin)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return t.GetArrayRank() == 1 ? Array.CreateInstance(t.GetElementType(), 0) : null;
            if (IsList(t) || IsSerializableClass(t) || (odin && t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)))
            {
                try { return Activator.CreateInstance(t, true); }
                catch (Exception) { return null; }
            }
            return null;
        }
    }
}
