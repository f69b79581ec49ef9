// Stand-in for UnityEngine: Canvas, the root a UI is drawn on; enabled only.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
