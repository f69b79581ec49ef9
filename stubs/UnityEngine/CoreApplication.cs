// Stand-in for UnityEngine: Application.Quit, Cursor and CursorLockMode (state only).
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Only sets Engine.QuitRequested for the host; Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; } = CursorLockMode.None;

        internal static void Reset() { visible = true; lockState = CursorLockMode.None; }
    }
}
