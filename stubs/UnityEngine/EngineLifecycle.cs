// Stand-in for UnityEngine: object registry, Awake/OnEnable/OnDisable/OnDestroy lifecycle and end-of-frame destroys.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class EngineLifecycle
    {
        internal static readonly List<GameObject> GameObjects = new List<GameObject>();   // not prefabs, creation order
        internal static readonly List<Component> Components = new List<Component>();      // not prefabs, creation order
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<ScriptableObject> Scriptables = new List<ScriptableObject>();
        static readonly List<Object> created = new List<Object>();                         // everything, for Reset
        static readonly List<Object> pendingDestroy = new List<Object>();
        static List<MonoBehaviour> deferred = new List<MonoBehaviour>();
        internal static bool PrefabMode;
        internal static int DeferDepth;          // > 0 while a scene is built or a clone is made
        internal static SceneData BuildingScene; // new roots go here while a scene is built

        internal static void Reset()
        {
            foreach (Object o in created) o.m_Destroyed = true;
            created.Clear(); GameObjects.Clear(); Components.Clear(); Behaviours.Clear(); Scriptables.Clear();
            pendingDestroy.Clear(); deferred = new List<MonoBehaviour>();
            PrefabMode = false; DeferDepth = 0; BuildingScene = null;
        }

        // ---- registry ----
        internal static void RegisterGameObject(GameObject go)
        {
            created.Add(go);
            if (PrefabMode) { go.m_IsPrefab = true; return; }
            GameObjects.Add(go);
            go.m_Scene = BuildingScene ?? EngineScenes.Active;
        }

        internal static void RegisterComponent(Component c)
        {
            created.Add(c);
            if (c.m_GameObject.m_IsPrefab) return;
            Components.Add(c);
            if (c is MonoBehaviour mb) Behaviours.Add(mb);
        }

        // A new ScriptableObject, created or copied: registered, then Awake and OnEnable.
        internal static void RegisterScriptableObject(ScriptableObject so)
        {
            created.Add(so);
            Scriptables.Add(so);
            EngineMessages.Call(so, "Awake");
            EngineMessages.Call(so, "OnEnable");
        }

        internal static bool InLoadedScene(GameObject go)
        {
            if (go.m_IsPrefab) return false;
            Transform root = go.m_Transform.root;
            SceneData s = root.gameObject.m_Scene;
            return s == null || s.Loaded;
        }

        internal static IEnumerable<Object> Find(Type type)
        {
            if (type == typeof(GameObject))
            {
                for (int i = 0; i < GameObjects.Count; i++)
                {
                    GameObject go = GameObjects[i];
                    if (!go.m_Destroyed && InLoadedScene(go) && go.activeInHierarchy) yield return go;
                }
                yield break;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                for (int i = 0; i < Scriptables.Count; i++)
                    if (!Scriptables[i].m_Destroyed && type.IsInstanceOfType(Scriptables[i])) yield return Scriptables[i];
                yield break;
            }
            for (int i = 0; i < Components.Count; i++)
            {
                Component c = Components[i];
                if (!c.m_Destroyed && type.IsInstanceOfType(c) && InLoadedScene(c.m_GameObject) && c.m_GameObject.activeInHierarchy) yield return c;
            }
        }

        // ---- adding components ----
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + (type == null ? "null" : type.Name));
                return null;
            }
            // Only the first type of each RequireComponent is added here, while Unity also adds
            // the second and third types the attribute names.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!rc.m_Type0.IsAbstract && go.GetComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0);

            if (typeof(Transform).IsAssignableFrom(type))
            {
                Transform old = go.m_Transform;
                if (old.GetType() == type || !old.GetType().IsAssignableFrom(type)) return old;
                Transform nt = (Transform)Activator.CreateInstance(type, true);
                nt.TakePlaceOf(old);
                go.AttachComponent(nt);
                old.m_Destroyed = true;
                Components.Remove(old);
                return nt;
            }

            Component c = (Component)Activator.CreateInstance(type, true);
            EngineSerialization.ApplyDefaults(c);
            go.AttachComponent(c);
            if (c is MonoBehaviour mb) Wake(mb);
            return c;
        }

        // A new behaviour: Awake/OnEnable now if its object is active, or later if deferred.
        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.m_GameObject.m_IsPrefab) return;
            if (DeferDepth > 0) { mb.m_Deferred = true; deferred.Add(mb); return; }
            if (mb.m_GameObject.activeInHierarchy) AwakeAndEnable(mb);
        }

        internal static void BeginDefer() => DeferDepth++;

        internal static void EndDefer()
        {
            if (--DeferDepth > 0) return;
            List<MonoBehaviour> list = deferred;
            deferred = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in list) mb.m_Deferred = false;
            foreach (MonoBehaviour mb in list)
                if (!mb.m_Destroyed && !mb.m_GameObject.m_Destroyed && mb.m_GameObject.activeInHierarchy) AwakeAndEnable(mb);
        }

        static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                EngineMessages.Call(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_OnEnabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_OnEnabled = true;
                EngineMessages.Call(mb, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            EngineCoroutines.StopAll(mb);
            if (!mb.m_OnEnabled) return;
            mb.m_OnEnabled = false;
            EngineMessages.Call(mb, "OnDisable");
        }

        // ---- activation ----
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.m_IsPrefab || go.m_Destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (MonoBehaviour mb in BehavioursUnder(go, false))
            {
                if (mb.m_Deferred || mb.m_Destroyed) continue;
                if (!now) Disable(mb);
                else if (mb.m_GameObject.activeInHierarchy) AwakeAndEnable(mb);
            }
        }

        // The behaviours of go and the objects under it (all, or those active along with go), listed before any message runs.
        static List<MonoBehaviour> BehavioursUnder(GameObject go, bool includeInactive)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.Walk(go, includeInactive))
                foreach (Component c in g.m_Components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.m_Deferred || mb.m_Destroyed) return;
            GameObject go = mb.m_GameObject;
            if (go == null || go.m_IsPrefab || !go.activeInHierarchy) return;
            if (mb.m_Enabled) AwakeAndEnable(mb);
            else if (mb.m_OnEnabled) { mb.m_OnEnabled = false; EngineMessages.Call(mb, "OnDisable"); }
        }

        // ---- destroying ----
        internal static void RequestDestroy(Object obj)
        {
            if (Object.IsNull(obj)) return;
            GameObject owner = obj as GameObject ?? (obj as Component)?.m_GameObject;
            if (owner != null && owner.m_IsPrefab && !PrefabMode)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        internal static void FlushDestroys()
        {
            int guard = 0;
            while (pendingDestroy.Count > 0 && guard++ < 100)
            {
                Object[] list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
            Cleanup();
        }

        internal static void Cleanup()
        {
            GameObjects.RemoveAll(g => g.m_Destroyed);
            Components.RemoveAll(c => c.m_Destroyed);
            Behaviours.RemoveAll(b => b.m_Destroyed);
            Scriptables.RemoveAll(s => s.m_Destroyed);
            created.RemoveAll(o => o.m_Destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go) { DestroyGameObject(go); return; }
            if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    bool quiet = c.m_GameObject.m_IsPrefab;
                    if (!quiet && c.m_GameObject.activeInHierarchy) Disable(mb);
                    if (!quiet && mb.m_Awoken) EngineMessages.Call(mb, "OnDestroy");
                    EngineCoroutines.Forget(mb);
                }
                c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
                return;
            }
            if (obj is ScriptableObject so)
            {
                EngineMessages.Call(so, "OnDisable");
                EngineMessages.Call(so, "OnDestroy");
            }
            obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = new List<GameObject>(GameObject.Walk(go, true));
            if (!go.m_IsPrefab)
            {
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour mb in BehavioursUnder(go, false))
                        if (!mb.m_Destroyed) Disable(mb);
                foreach (MonoBehaviour mb in BehavioursUnder(go, true))
                    if (!mb.m_Destroyed && mb.m_Awoken) EngineMessages.Call(mb, "OnDestroy");
            }
            Transform t = go.m_Transform;
            if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour mb) EngineCoroutines.Forget(mb);
                }
                g.m_Destroyed = true;
            }
        }
    }
}
