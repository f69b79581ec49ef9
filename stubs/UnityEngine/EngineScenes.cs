// Stand-in for UnityEngine: scene registry, loading (builders run by the engine) and unloading.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class EngineScenes
    {
        internal static readonly Dictionary<string, Action> Registered = new Dictionary<string, Action>();
        internal static readonly List<SceneData> Loaded = new List<SceneData>();
        internal static SceneData Active;

        sealed class Op { public string Name; public LoadSceneMode Mode; public SceneData Unload; public AsyncOperation Async; public int Frame; }
        static readonly List<Op> pending = new List<Op>();

        internal static void Reset()
        {
            Registered.Clear(); Loaded.Clear(); pending.Clear(); Active = null;
        }

        // Whether the scene has a builder; logs Unity's error if not.
        internal static bool CanLoad(string name)
        {
            if (name != null && Registered.ContainsKey(name)) return true;
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }

        internal static AsyncOperation RequestLoad(string name, LoadSceneMode mode)
        {
            if (!CanLoad(name)) return null;
            Op op = new Op { Name = name, Mode = mode, Async = new AsyncOperation(), Frame = Time.frameCount };
            pending.Add(op);
            return op.Async;
        }

        internal static AsyncOperation RequestUnload(SceneData scene)
        {
            if (scene == null || !scene.Loaded) throw new ArgumentException("Scene to unload is invalid");
            int remaining = Loaded.Count;
            foreach (Op p in pending)
            {
                if (p.Unload == scene) return null;   // already being unloaded
                if (p.Unload != null) remaining--;
            }
            if (remaining <= 1)
            {
                Debug.LogError("Unloading the last loaded scene " + scene.Name + ", is not supported.");
                return null;
            }
            Op op = new Op { Unload = scene, Async = new AsyncOperation(), Frame = Time.frameCount };
            pending.Add(op);
            return op.Async;
        }

        // The frame's scene step: loads and unloads asked for in an earlier frame.
        internal static void ProcessPending()
        {
            List<Op> due = pending.FindAll(p => p.Frame < Time.frameCount);
            pending.RemoveAll(p => p.Frame < Time.frameCount);
            foreach (Op op in due)
            {
                if (op.Unload != null) UnloadNow(op.Unload);
                else Load(op.Name, op.Mode);
                op.Async.m_Done = true;
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData s in Loaded.ToArray()) UnloadNow(s);
                Time.s_LevelStart = Time.s_Time;
            }
            SceneData d = Build(name);
            if (mode == LoadSceneMode.Single) Active = d;
        }

        // Runs the scene's builder; Awake/OnEnable of its objects wait until the outermost build ends.
        internal static SceneData Build(string name)
        {
            SceneData d = new SceneData(name);
            Loaded.Add(d);
            if (Active == null) Active = d;
            SceneData prev = EngineLifecycle.BuildingScene;
            EngineLifecycle.BuildingScene = d;
            EngineLifecycle.BeginDefer();
            try { Registered[name](); }
            catch (Exception e) { Debug.LogException(e); }
            finally
            {
                EngineLifecycle.BuildingScene = prev;
                EngineLifecycle.EndDefer();
            }
            return d;
        }

        internal static void UnloadNow(SceneData d)
        {
            if (!d.Loaded) return;
            d.Loaded = false;
            Loaded.Remove(d);
            if (Active == d) Active = Loaded.Count > 0 ? Loaded[0] : null;
            foreach (GameObject go in EngineLifecycle.GameObjects.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.m_Scene == d) EngineLifecycle.DestroyNow(go);
            EngineLifecycle.Cleanup();
        }
    }
}
