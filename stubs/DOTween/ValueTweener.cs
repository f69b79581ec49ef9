// Stand-in for DOTween: a tweener of one value (float or Vector3) read and written through the target.
using UnityEngine;

namespace DG.Tweening
{
    internal class ValueTweener<T> : Tweener
    {
        readonly System.Func<T> getter;
        readonly System.Action<T> setter;
        readonly System.Func<T, T, float, T> lerp;
        T start;
        T end;
        bool hasStart;

        public ValueTweener(Object target, System.Func<T> getter, System.Action<T> setter, System.Func<T, T, float, T> lerp, T end, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.lerp = lerp;
            this.end = end;
            this.duration = duration;
        }

        internal override void Apply(float easedProgress)
        {
            if (!hasStart) start = getter();
            hasStart = true;
            setter(lerp(start, end, easedProgress));
        }

        public override Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1)
        {
            start = (T)newStartValue;
            end = (T)newEndValue;
            hasStart = true;
            // A newDuration of 0 is applied here; DOTween applies only values above 0.
            if (newDuration >= 0) duration = newDuration;
            elapsed = 0f;
            complete = false;
            return this;
        }
    }
}
