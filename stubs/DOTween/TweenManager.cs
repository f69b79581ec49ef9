// Stand-in for DOTween: the registry of live tweens, stepped each frame by scaled time and cleared on reset.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.TweenStep += Step;
            Engine.OnReset += tweens.Clear;
        }

        internal static void Add(Tween t)
        {
            tweens.Add(t);
        }

        static void Step(float dt)
        {
            Tween[] now = tweens.ToArray();
            foreach (Tween t in now)
            {
                if (t.killed) continue;
                if (t.target == null) { t.killed = true; continue; }
                if (!t.Step(dt)) continue;
                if (t.autoKill) t.killed = true;
                if (t.onComplete != null)
                {
                    try { t.onComplete(); }
                    catch (System.Exception e) { Debug.LogException(e); }
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }
}
