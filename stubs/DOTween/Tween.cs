// Stand-in for DOTween: Tween and Tweener, the timing (duration, loops, ease, auto-kill, OnComplete) of one tween.
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal Object target;
        internal float duration;
        internal float elapsed;
        internal int loops = 1;               // -1 = forever
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;
        internal TweenCallback onComplete;
        internal bool killed;
        internal bool complete;

        // Sets the target from eased progress 0..1 between start and end (read on the first step if none was given).
        internal abstract void Apply(float easedProgress);

        // The ease curves: linear progress 0..1 to eased progress.
        static float Eased(Ease ease, float t)
        {
            if (t >= 1f) return 1f;
            return ease == Ease.OutExpo ? 1f - (float)System.Math.Pow(2, -10 * t) : 1f - (1f - t) * (1f - t);
        }

        // Advances by dt; returns true when the tween has just completed.
        internal bool Step(float dt)
        {
            if (killed || complete) return false;
            elapsed += dt;
            bool done = loops >= 0 && elapsed >= duration * loops - 1e-5f; // tolerance for summed frame times
            int loop;
            float local;
            if (done || duration <= 0f)
            {
                loop = System.Math.Max(loops, 1) - 1;
                local = 1f;
                done = loops >= 0;
            }
            else
            {
                loop = (int)(elapsed / duration);
                local = (elapsed - loop * duration) / duration;
            }
            float p = (loopType == LoopType.Yoyo && loop % 2 == 1) ? 1f - local : local;
            Apply(Eased(ease, p));
            if (done) complete = true;
            return done;
        }
    }

    public abstract class Tweener : Tween
    {
        // Gives new start and end values (and duration if >= 0) and plays the tween again from the start.
        public abstract Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1);
    }
}
