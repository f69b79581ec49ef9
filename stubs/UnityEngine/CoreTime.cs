// Stand-in for UnityEngine: Time (fixed 0.02 s frames scaled by timeScale).
namespace UnityEngine
{
    public static class Time
    {
        internal const float Step = 0.02f;
        internal static double s_Time, s_LevelStart;
        internal static float s_Delta = Step, s_TimeScale = 1f;
        internal static int s_Frame;

        internal static void Reset()
        {
            s_Time = 0; s_LevelStart = 0; s_TimeScale = 1f; s_Delta = Step; s_Frame = 0;
        }

        internal static void BeginFrame()
        {
            s_Frame++;
            s_Delta = Step * s_TimeScale;
            s_Time += s_Delta;
        }

        public static float deltaTime => s_Delta;
        /// <summary>
        /// Scaled like deltaTime here; in Unity fixedDeltaTime stays at its set value whatever
        /// timeScale is.
        /// </summary>
        public static float fixedDeltaTime => s_Delta;
        public static float time => (float)s_Time;
        public static float timeSinceLevelLoad => (float)(s_Time - s_LevelStart);
        public static int frameCount => s_Frame;

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = value < 0f ? 0f : value;
        }
    }
}
