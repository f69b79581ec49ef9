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

        public ValueTweener(object target, System.Func<T> getter, System.Action<T> setter, System.Func<T, T, float, T> lerp, T end, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.lerp = lerp;
            this.end = end;
            this.duration = duration;
        }

        internal override void Startup()
        {
            if (hasStart) return;
            start = getter();
            hasStart = true;
        }

        internal override void Apply(float easedProgress)
        {
            setter(lerp(start, end, easedProgress));
        }

        public override Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1)
        {
            if (killed)
            {
                Debug.LogWarning("DOTween: ChangeValues on a tween that was killed.");
                return this;
            }
            if (!(newStartValue is T) || !(newEndValue is T))
            {
                Debug.LogWarning("DOTween: ChangeValues with values that are not " + typeof(T).Name + ".");
                return this;
            }
            start = (T)newStartValue;
            end = (T)newEndValue;
            hasStart = true;
            if (newDuration >= 0) duration = newDuration;
            elapsed = 0f;
            complete = false;
            return this;
        }
    }
}
