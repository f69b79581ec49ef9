// Stand-in for the Unity player's per-frame advance of Animators, AudioSources and VideoPlayers.
using System.Collections.Generic;
using UnityEngine.Video;

namespace UnityEngine
{
    // A part the engine advances each frame, after Invoke timers; it checks isActiveAndEnabled itself.
    internal interface IStepped
    {
        void Step(float deltaTime);
    }

    internal static class Stepping
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.AnimatorStep += deltaTime =>
            {
                Step<Animator>(deltaTime);
                Step<AudioSource>(deltaTime);
                Step<VideoPlayer>(deltaTime);
            };
        }

        static void Step<T>(float deltaTime) where T : Component, IStepped
        {
            foreach (T part in new List<T>(Engine.Live<T>())) part.Step(deltaTime);
        }
    }
}
