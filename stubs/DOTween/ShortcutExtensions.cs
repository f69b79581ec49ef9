// Stand-in for DOTween: the shortcut extensions src calls (DOIntensity, DOScale, DOLocalMove, DOLocalRotate).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float LerpFloat(float a, float b, float t) { return a + (b - a) * t; }
        static Vector3 LerpVector(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

        static float Wrap180(float angle)
        {
            angle %= 360f;
            if (angle > 180f) angle -= 360f;
            else if (angle < -180f) angle += 360f;
            return angle;
        }

        // RotateMode.Fast: each Euler angle turns the short way round.
        static Vector3 LerpEulerFast(Vector3 a, Vector3 b, float t)
        {
            Vector3 d = new Vector3(Wrap180(b.x - a.x), Wrap180(b.y - a.y), Wrap180(b.z - a.z));
            return a + d * t;
        }

        static Tweener Add(Tweener t)
        {
            TweenManager.Add(t);
            return t;
        }

        public static Tweener DOIntensity(this Light target, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(target, () => target.intensity, v => target.intensity = v, LerpFloat, endValue, duration));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Add(new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v, LerpVector,
                new Vector3(endValue, endValue, endValue), duration));
        }

        /// <summary>
        /// snapping is ignored in this stub, unlike DOTween, where true rounds the tweened values
        /// to whole numbers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Add(new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v, LerpVector, endValue, duration));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Add(new ValueTweener<Vector3>(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), LerpEulerFast, endValue, duration));
        }
    }
}
