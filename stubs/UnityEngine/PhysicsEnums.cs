// Stand-in for UnityEngine: ForceMode, the physics enum src/ uses.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1 }
}
