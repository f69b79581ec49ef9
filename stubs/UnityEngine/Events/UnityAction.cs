// Stand-in for UnityEngine.Events: UnityAction, the listener of a UnityEvent.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
