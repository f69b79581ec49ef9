// Stand-in for UnityEngine: Graphics.Blit, which copies nothing; counts the blits.
namespace UnityEngine
{
    public static class Graphics
    {
        /// <summary>Host side: blits since the last Engine.Reset.</summary>
        public static int blitCount { get; private set; }

        public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
        {
            blitCount++;
        }

        #pragma warning disable CA2255 // a library registering its engine hooks
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.OnReset += () => { blitCount = 0; };
        }
    }
}
