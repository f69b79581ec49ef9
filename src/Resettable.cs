/*
 * Base for objects that ResetWorld can restore; OnReset does nothing unless a subclass overrides
 * it.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class Resettable : MonoBehaviour
{
    public ResetWorld resetWorld;

    void Start()
    {
       
    }

    public virtual void OnReset() { }
}
