// Stand-in for UnityEngine.SceneManagement: SceneManager (loads are carried out by the engine in the next frame).
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int sceneCount => EngineScenes.Loaded.Count;

        public static Scene GetSceneAt(int index) => new Scene(EngineScenes.Loaded[index]);

        public static Scene GetSceneByName(string name)
        {
            // Only the exact name is compared; Unity's GetSceneByName also accepts the scene's
            // path.
            foreach (SceneData s in EngineScenes.Loaded) if (s.Name == name) return new Scene(s);
            return new Scene(null);
        }

        public static Scene GetActiveScene() => new Scene(EngineScenes.Active);

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) throw new ArgumentException("SceneManager.SetActiveScene failed; invalid scene");
            EngineScenes.Active = scene.m_Data;
            return true;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go == null) throw new ArgumentException("The GameObject is null");
            if (!scene.isLoaded) throw new ArgumentException("SceneManager.MoveGameObjectToScene: the scene is not loaded");
            if (go.transform.parent != null) throw new ArgumentException("Gameobject is not a root in a scene");
            go.m_Scene = scene.m_Data;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode) => EngineScenes.RequestLoad(sceneName, mode);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => EngineScenes.RequestLoad(sceneName, mode);

        public static AsyncOperation UnloadSceneAsync(Scene scene) => EngineScenes.RequestUnload(scene.m_Data);

        public static AsyncOperation UnloadSceneAsync(string sceneName) => EngineScenes.RequestUnload(GetSceneByName(sceneName).m_Data);
    }
}
