// Stand-in for UnityEngine: Graphics.Blit, which copies nothing.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }
}
