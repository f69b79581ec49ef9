// Stand-in for UnityEngine.Events: UnityAction delegates, the listeners of UnityEvents.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
