// Stand-in for UnityEngine.SceneManagement: Scene, LoadSceneMode and the loaded-scene record.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        static int nextHandle;
        internal readonly string Name;
        internal readonly int Handle = ++nextHandle;
        internal bool Loaded = true;
        internal SceneData(string name) { Name = name; }
    }

    /// <summary>
    /// Unity's Scene also has IsValid, path, buildIndex and GetRootGameObjects, which this stub
    /// lacks.
    /// </summary>
    public struct Scene
    {
        internal readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }

        public string name => m_Data?.Name;
        public bool isLoaded => m_Data != null && m_Data.Loaded;
        public int handle => m_Data != null ? m_Data.Handle : 0;

        public static bool operator ==(Scene a, Scene b) => ReferenceEquals(a.m_Data, b.m_Data);
        public static bool operator !=(Scene a, Scene b) => !ReferenceEquals(a.m_Data, b.m_Data);
        public override bool Equals(object other) => other is Scene s && this == s;
        public override int GetHashCode() => handle;
    }
}
