// Stand-in for the Unity player's start-up: a blank engine, the input settings, the prefabs and
// the scenes, then "Bootstrap" (and any extra scene, as when both are open in the editor).
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static class World
    {
        public static void Start(params string[] extraScenes)
        {
            Engine.Reset();
            Keys.Define();
            Prefabs.Build();
            Scenes.RegisterAll();

            List<string> scenes = new List<string> { "Bootstrap" };
            if (extraScenes != null) scenes.AddRange(extraScenes);
            Engine.Boot(scenes.ToArray());
        }
    }
}
