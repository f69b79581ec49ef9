// Stand-in for Odin Inspector: SerializedMonoBehaviour, a plain MonoBehaviour here.
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedMonoBehaviour : MonoBehaviour { }
}
