// Stand-in for UnityEngine: Gizmos, editor drawing; keeps colour and matrix, draws nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawCube(Vector3 center, Vector3 size) { }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.OnReset += () => { color = Color.white; matrix = Matrix4x4.identity; };
        }
    }
}
