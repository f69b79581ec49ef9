// Stand-in for Rewired: ReInput, the entry point (players) and the host-side action/rule set definitions.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        static readonly PlayerHelper playerHelper = new PlayerHelper();
        internal static readonly Dictionary<string, InputAction> actions = new Dictionary<string, InputAction>();
        internal static readonly HashSet<string> enabledCategories = new HashSet<string>();
        internal static readonly HashSet<string> warned = new HashSet<string>(); // unknown action names already reported

        public static PlayerHelper players { get { return playerHelper; } }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.OnReset += Reset;
        }

        static void Reset()
        {
            actions.Clear();
            enabledCategories.Clear();
            warned.Clear();
            playerHelper.player.controllers.maps.mapEnabler.ruleSets.Clear();
        }

        // Host side: a button action read from the keys (any of them).
        public static void DefineButton(string action, string category, params KeyCode[] keys)
        {
            actions[action] = new InputAction(category) { keys = keys };
        }

        // Host side: an axis action, +1 while `positive` is held, -1 while `negative` is held.
        public static void DefineAxis(string action, string category, KeyCode positive, KeyCode negative)
        {
            actions[action] = new InputAction(category) { keys = new[] { positive, negative }, isKeyAxis = true };
        }

        // Host side: an axis action read from the mouse motion (0 = x, 1 = y).
        public static void DefineMouseAxis(string action, string category, int axis)
        {
            actions[action] = new InputAction(category) { mouseAxis = axis };
        }

        // Host side: a map enabler rule set of player 0; the rules are applied at once.
        public static void DefineRuleSet(string tag, bool enabled, params string[] categories)
        {
            MapEnabler enabler = playerHelper.player.controllers.maps.mapEnabler;
            enabler.ruleSets.Add(new RuleSet(tag, enabled, categories));
            enabler.Apply();
        }
    }

    public class PlayerHelper
    {
        internal readonly Player player = new Player();

        // src has one player, 0.
        public Player GetPlayer(int playerId) => player;
    }
}
