// Stand-in for UnityEngine: RenderTexture, the images OnRenderImage is given (no pixels).
namespace UnityEngine
{
    public class RenderTexture : Object
    {
    }
}
