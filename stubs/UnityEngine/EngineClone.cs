// Stand-in for UnityEngine: Instantiate (deep copy of a hierarchy, references into it remapped to the copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class EngineClone
    {
        internal static Object Instantiate(Object original, bool parentGiven, Transform parent, bool posGiven, Vector3 pos, Quaternion rot)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (parentGiven && Object.IsNull(parent)) parentGiven = false;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

            if (original is ScriptableObject so)
            {
                ScriptableObject copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                map[so] = copy;
                CopyFields(so, copy, map, EngineSerialization.IsOdin(so.GetType()), 0);
                copy.name = so.name + "(Clone)";
                EngineLifecycle.RegisterScriptableObject(copy);
                return copy;
            }

            GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
            if (src == null) throw new ArgumentException("Instantiate: cannot copy " + original.GetType().Name);

            List<(Component, Component)> pairs = new List<(Component, Component)>();
            GameObject root;
            EngineLifecycle.BeginDefer();
            try
            {
                root = CloneTree(src, null, map, pairs);
                root.name = src.name + "(Clone)";
                foreach ((Component a, Component b) in pairs)
                {
                    if (a is Behaviour ab) ((Behaviour)b).m_Enabled = ab.m_Enabled;
                    CopyFields(a, b, map, EngineSerialization.IsOdin(a.GetType()), 0);
                }
                Transform t = root.m_Transform;
                if (parentGiven) t.SetParent(parent, false);
                if (posGiven) { t.position = pos; t.rotation = rot; }
                else if (!parentGiven) { t.m_LocalPosition = src.m_Transform.position; t.m_LocalRotation = src.m_Transform.rotation; }
            }
            finally { EngineLifecycle.EndDefer(); }
            return original is Component c ? (Object)map[c] : root;
        }

        static GameObject CloneTree(GameObject src, Transform parentCopy, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            GameObject go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;

            Transform st = src.m_Transform;
            Transform nt = go.m_Transform;
            if (st.GetType() != typeof(Transform))
            {
                nt = (Transform)EngineLifecycle.AddComponent(go, st.GetType());
                pairs.Add((st, nt));
            }
            map[st] = nt;
            nt.m_LocalPosition = st.m_LocalPosition;
            nt.m_LocalRotation = st.m_LocalRotation;
            nt.m_LocalScale = st.m_LocalScale;
            if (parentCopy != null) { nt.m_Parent = parentCopy; parentCopy.m_Children.Add(nt); }

            foreach (Component c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(nc);
                map[c] = nc;
                pairs.Add((c, nc));
                if (nc is MonoBehaviour mb) EngineLifecycle.Wake(mb);
            }
            foreach (Transform child in st.m_Children.ToArray()) CloneTree(child.gameObject, nt, map, pairs);
            return go;
        }

        // Fields declared by stub classes: all of them (not [NonSerialized], not events), deep-copied.
        // Fields declared by the game's classes: the serialized ones, as Unity copies them.
        static void CopyFields(object a, object b, Dictionary<object, object> map, bool deep, int depth)
        {
            foreach (FieldInfo f in EngineSerialization.Fields(a.GetType()))
            {
                if (f.DeclaringType.Assembly == EngineSerialization.Stubs)
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.DeclaringType.GetEvent(f.Name, EngineSerialization.Declared) != null) continue;
                    f.SetValue(b, Copy(f.GetValue(a), map, true, depth));
                }
                else
                {
                    if (!EngineSerialization.IsSerializedField(f)) continue;
                    if (!deep && !EngineSerialization.IsSerializableType(f.FieldType)) continue;
                    f.SetValue(b, Copy(f.GetValue(a), map, deep, depth));
                }
            }
        }

        static object Copy(object v, Dictionary<object, object> map, bool deep, int depth)
        {
            // When deep is false, a null field stays null in the copy. Unity's serializer instead
            // turns a null field of a serializable class, list or array type into a new empty
            // instance.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate || v is MemberInfo) return v;
            // Two references to one plain object end up pointing at one shared copy here, even
            // when deep is false. Unity's serializer copies a plain serializable class by value,
            // so in Unity each such field of a cloned component gets its own instance, unless the
            // field is marked [SerializeReference].
            if (map.TryGetValue(v, out object seen)) return seen;
            if (depth > 10) return v;
            if (v is Array arr)
            {
                Array na = Array.CreateInstance(t.GetElementType(), arr.Length);
                map[v] = na;
                for (int i = 0; i < arr.Length; i++) na.SetValue(Copy(arr.GetValue(i), map, deep, depth + 1), i);
                return na;
            }
            if (EngineSerialization.IsList(t))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object e in (IList)v) nl.Add(Copy(e, map, deep, depth + 1));
                return nl;
            }
            if (deep && v is IDictionary d && t.GetConstructor(Type.EmptyTypes) != null)
            {
                IDictionary nd = (IDictionary)Activator.CreateInstance(t);
                map[v] = nd;
                foreach (DictionaryEntry e in d) nd[Copy(e.Key, map, deep, depth + 1)] = Copy(e.Value, map, deep, depth + 1);
                return nd;
            }
            if (deep ? (t.IsClass && !EngineSerialization.IsSystemType(t)) : EngineSerialization.IsSerializableClass(t))
            {
                object n;
                try { n = Activator.CreateInstance(t, true); }
                catch (Exception) { n = RuntimeHelpers.GetUninitializedObject(t); }
                map[v] = n;
                CopyFields(v, n, map, deep, depth + 1);
                return n;
            }
            return v;
        }
    }
}
