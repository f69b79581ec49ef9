// Stand-in for UnityEngine: Debug (one line a message to standard output; drawing does nothing).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string line) => Console.Out.WriteLine(line);

        static string Text(object message) => message == null ? "Null" : message.ToString();

        public static void Log(object message) => Write(Text(message));
        public static void LogWarning(object message) => Write("Warning: " + Text(message));
        public static void LogError(object message) => Write("Error: " + Text(message));

        /// <summary>
        /// Writes one line with no stack trace; Unity logs the exception together with its stack
        /// trace.
        /// </summary>
        public static void LogException(Exception exception)
        {
            string where = exception.TargetSite != null ? " (at " + exception.TargetSite.DeclaringType?.Name + "." + exception.TargetSite.Name + ")" : "";
            Write(exception.GetType().Name + ": " + exception.Message.Replace("\n", " ").Replace("\r", "") + where);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}
