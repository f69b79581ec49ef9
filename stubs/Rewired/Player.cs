// Stand-in for Rewired: Player, reading actions by name; an action answers false/0 while its category is off.
using UnityEngine;

namespace Rewired
{
    public class Player
    {
        public readonly ControllerHelper controllers = new ControllerHelper();

        internal Player() { }

        InputAction Active(string actionName)
        {
            InputAction a;
            if (!ReInput.actions.TryGetValue(actionName, out a))
            {
                if (ReInput.warned.Add(actionName)) Debug.LogError("Rewired: the action \"" + actionName + "\" does not exist.");
                return null;
            }
            return ReInput.enabledCategories.Contains(a.category) ? a : null;
        }

        public bool GetButton(string actionName)
        {
            InputAction a = Active(actionName);
            return a != null && a.Button();
        }

        public bool GetButtonDown(string actionName)
        {
            InputAction a = Active(actionName);
            return a != null && a.ButtonDown();
        }

        public bool GetButtonUp(string actionName)
        {
            InputAction a = Active(actionName);
            return a != null && a.ButtonUp();
        }

        public float GetAxis(string actionName)
        {
            InputAction a = Active(actionName);
            return a == null ? 0f : a.Axis();
        }
    }

    public class ControllerHelper
    {
        public readonly MapHelper maps = new MapHelper();
    }

    public class MapHelper
    {
        public readonly MapEnabler mapEnabler = new MapEnabler();
    }
}
