// Stand-in for the Unity player's input settings: the Input Manager axes/buttons and the Rewired
// actions, map categories and rule sets that src/ reads.
using UnityEngine;
using Rewired;

namespace Host
{
    public static class Keys
    {
        public const string Gameplay = "Gameplay";
        public const string Menu = "Menu";

        public static void Define()
        {
            // UnityEngine.Input axes and buttons (IdleMovementState reads these directly).
            Input.DefineAxis("Horizontal", KeyCode.D, KeyCode.A);
            Input.DefineAxis("Vertical", KeyCode.W, KeyCode.S);
            Input.DefineButton("Jump", KeyCode.Space);
            Input.DefineButton("Crouch", KeyCode.LeftControl);
            Input.DefineButton("Sprint", KeyCode.LeftShift);

            // Rewired actions used while playing.
            ReInput.DefineAxis("Move Horizontal", Gameplay, KeyCode.D, KeyCode.A);
            ReInput.DefineAxis("Move Vertical", Gameplay, KeyCode.W, KeyCode.S);
            ReInput.DefineMouseAxis("Look Horizontal", Gameplay, 0);
            ReInput.DefineMouseAxis("Look Vertical", Gameplay, 1);
            ReInput.DefineButton("Fire", Gameplay, KeyCode.Mouse0);
            ReInput.DefineButton("UseOffhandItem", Gameplay, KeyCode.Mouse1);
            ReInput.DefineButton("Reload", Gameplay, KeyCode.R);
            ReInput.DefineButton("Jump", Gameplay, KeyCode.Space);
            ReInput.DefineButton("Crouch", Gameplay, KeyCode.LeftControl);
            ReInput.DefineButton("Sprint", Gameplay, KeyCode.LeftShift);
            ReInput.DefineButton("Interact", Gameplay, KeyCode.E);
            ReInput.DefineButton("Next Weapon", Gameplay, KeyCode.Q);
            ReInput.DefineButton("Previous Weapon", Gameplay, KeyCode.Z);
            ReInput.DefineButton("Inventory", Gameplay, KeyCode.Tab);
            ReInput.DefineButton("Quick Heal", Gameplay, KeyCode.F);

            // Rewired actions used by the pop-up, inventory, dialogue and death screens.
            ReInput.DefineButton("Accept", Menu, KeyCode.Return);
            ReInput.DefineButton("Cancel", Menu, KeyCode.Escape);
            ReInput.DefineButton("Back", Menu, KeyCode.Escape);
            ReInput.DefineButton("Close Inventory", Menu, KeyCode.Tab);

            // Rule sets the game states switch by tag; gameplay is on at start, menu off.
            ReInput.DefineRuleSet("gameplay", true, Gameplay);
            ReInput.DefineRuleSet("menu", false, Menu);
        }
    }
}
