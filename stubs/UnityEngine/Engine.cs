// Stand-in for the Unity player: the host's Engine API (scenes, frame loop, prefabs, reset, subsystem steps).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        // ---- host side ----
        public static void RegisterScene(string name, Action build) => EngineScenes.Registered[name] = build;

        // Builds each named scene now (the first is active), then Awake/OnEnable in creation order.
        public static void Boot(params string[] sceneNames)
        {
            EngineLifecycle.BeginDefer();
            try
            {
                foreach (string name in sceneNames)
                    if (EngineScenes.CanLoad(name)) EngineScenes.Build(name);
                Time.s_LevelStart = Time.s_Time;
            }
            finally { EngineLifecycle.EndDefer(); }
        }

        public static bool QuitRequested { get; internal set; }

        public static event Action OnReset;

        public static void Reset()
        {
            EngineLifecycle.Reset();
            EngineScenes.Reset();
            EngineCoroutines.Reset();
            Time.Reset();
            Input.Reset();
            Cursor.Reset();
            QuitRequested = false;
            OnReset?.Invoke();
        }

        public static void BeginPrefabs() => EngineLifecycle.PrefabMode = true;
        public static void EndPrefabs() => EngineLifecycle.PrefabMode = false;

        // ---- subsystem side ----
        public static event Action<float> PhysicsStep;
        public static event Action<float> AnimatorStep;
        public static event Action<float> TweenStep;
        public static event Action RenderStep;

        public static IEnumerable<T> Live<T>() where T : Component
        {
            List<Component> list = EngineLifecycle.Components;
            for (int i = 0; i < list.Count; i++)
            {
                Component c = list[i];
                if (c is T t && !c.m_Destroyed && EngineLifecycle.InLoadedScene(c.m_GameObject)) yield return t;
            }
        }

        // Calls the message on every MonoBehaviour of go that has it (enabled or not). Returns whether any had it.
        public static bool Send(GameObject go, string method, params object[] args)
        {
            if (Object.IsNull(go) || go.m_IsPrefab) return false;
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && EngineMessages.Call(mb, method, args)) any = true;
            return any;
        }

        // ---- the frame ----
        public static void Frame()
        {
            Time.BeginFrame();
            RunStarts();
            // FixedUpdate and the physics step run exactly once per frame here, with
            // fixedDeltaTime, whenever time runs. Unity instead runs them zero or more times in a
            // frame, once for each fixed step that the elapsed time holds.
            if (Time.timeScale > 0f)
            {
                RunMessage("FixedUpdate");
                Raise(PhysicsStep, a => a(Time.fixedDeltaTime));
            }
            RunMessage("Update");
            EngineScenes.ProcessPending();
            EngineCoroutines.Tick();
            EngineCoroutines.TickInvokes();
            Raise(AnimatorStep, a => a(Time.deltaTime));
            Raise(TweenStep, a => a(Time.deltaTime));
            RunMessage("LateUpdate");
            Raise(RenderStep, a => a());
            EngineLifecycle.FlushDestroys();
            Input.EndFrame();
        }

        // Each subscriber on its own: one that throws is logged and the others still run.
        static void Raise<T>(T step, Action<T> call) where T : Delegate
        {
            if (step == null) return;
            foreach (T a in step.GetInvocationList())
                try { call(a); } catch (Exception e) { Debug.LogException(e); }
        }

        static bool Runs(MonoBehaviour mb) =>
            !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && !mb.m_Deferred && mb.m_GameObject.activeInHierarchy;

        // Start, once, for each enabled behaviour on an active object that has not started yet.
        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in EngineLifecycle.Behaviours.ToArray())
                {
                    if (mb.m_Started || !Runs(mb)) continue;
                    mb.m_Started = true;
                    any = true;
                    EngineMessages.Call(mb, "Start");
                }
                if (!any) break;
            }
        }

        static void RunMessage(string name)
        {
            List<MonoBehaviour> list = EngineLifecycle.Behaviours;
            int count = list.Count;
            for (int i = 0; i < count && i < list.Count; i++)
            {
                MonoBehaviour mb = list[i];
                if (mb.m_Started && Runs(mb)) EngineMessages.Call(mb, name);
            }
        }
    }
}
