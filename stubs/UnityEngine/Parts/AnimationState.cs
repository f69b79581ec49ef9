// Stand-in for UnityEngine: AnimationState, the legacy Animation's per-clip state; src/ only declares a field of it.
namespace UnityEngine
{
    // Abstract so the engine's serialized-field defaults leave such a field null, as Unity does
    // (Unity never serializes AnimationState); nothing in src/ or host/ makes one.
    public abstract class AnimationState
    {
    }
}
