// Stand-in for Behavior Designer: the Unity tag task namespace src imports (a using, no task of it).
namespace BehaviorDesigner.Runtime.Tasks.Unity.UnityTag
{
    public class CompareTag : Conditional { }
}
