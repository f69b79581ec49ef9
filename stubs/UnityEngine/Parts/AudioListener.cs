// Stand-in for UnityEngine: AudioListener, the "ears" component on a camera; marker only.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
    }
}
