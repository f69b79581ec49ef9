// Prefabs and data assets built in code (prefab and asset files are not written): the objects the
// scenes hand to the scripts' prefab fields; see also the partial files PrefabsWeapons.cs,
// PrefabsProjectiles.cs, PrefabsItems.cs.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        static readonly Dictionary<string, GameObject> all = new Dictionary<string, GameObject>();

        // Layers the prefabs and scenes use: 2 = Ignore Raycast, 8 = Player (where the scenes put
        // the player), 9 = Shield (the offhand shield). Shots and bounces ignore all three.
        public const int IgnoreRaycastLayer = 2;
        public const int PlayerLayer = 8;
        public const int ShieldLayer = 9;
        public static LayerMask ShotMask { get { return ~((1 << IgnoreRaycastLayer) | (1 << PlayerLayer) | (1 << ShieldLayer)); } }

        /// <summary>Builds every prefab once (after Engine.Reset, before the scenes).</summary>
        public static void Build()
        {
            all.Clear();
            Engine.BeginPrefabs();
            try
            {
                BuildProjectiles();   // impacts, shells, projectiles, explosion (the weapons use them)
                BuildWeapons();
                BuildItems();         // abilities, offhand, quest items, key
                BuildPickups();       // health upgrade, drops
                BuildUI();
            }
            finally
            {
                Engine.EndPrefabs();
            }
        }

        public static GameObject Get(string name)
        {
            if (all.TryGetValue(name, out GameObject go)) return go;
            throw new KeyNotFoundException("No prefab named \"" + name + "\" (Prefabs.Build not run, or a wrong name)");
        }

        static GameObject Register(GameObject go)
        {
            all[go.name] = go;
            return go;
        }
    }
}
