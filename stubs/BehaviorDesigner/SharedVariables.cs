// Stand-in for Behavior Designer: shared variables (a value tasks share by holding the same instance).
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable<T>
    {
        public T Value { get; set; }

        // A plain cast: a value of another type throws InvalidCastException.
        public void SetValue(object value) { Value = (T)value; }
    }

    public class SharedGameObject : SharedVariable<GameObject> { }

    public class SharedTransform : SharedVariable<Transform> { }

    public class SharedFloat : SharedVariable<float>
    {
        public static implicit operator SharedFloat(float value) { return new SharedFloat { Value = value }; }
    }

    public class SharedString : SharedVariable<string>
    {
        public static implicit operator SharedString(string value) { return new SharedString { Value = value }; }
    }
}
