// Stand-in for Rewired: one defined action (its map category and the keys or mouse axis it reads).
using UnityEngine;

namespace Rewired
{
    internal class InputAction
    {
        public readonly string category;
        public KeyCode[] keys = new KeyCode[0]; // a button's keys, or a key axis's positive and negative key
        public bool isKeyAxis;
        public int mouseAxis = -1;

        public InputAction(string category)
        {
            this.category = category;
        }

        public float Axis()
        {
            if (mouseAxis >= 0)
            {
                Vector2 d = Input.mouseDelta;
                return mouseAxis == 0 ? d.x : d.y;
            }
            if (isKeyAxis) return (Input.GetKey(keys[0]) ? 1 : 0) - (Input.GetKey(keys[1]) ? 1 : 0);
            foreach (KeyCode k in keys) if (Input.GetKey(k)) return 1;
            return 0;
        }

        // Held: the value is not zero.
        public bool Button() => Axis() != 0;

        // Pressed this frame: a key went down and none of the action's keys was already held.
        public bool ButtonDown()
        {
            bool down = false;
            foreach (KeyCode k in keys)
            {
                if (Input.GetKeyDown(k)) down = true;
                else if (Input.GetKey(k)) return false;
            }
            return down;
        }

        // Released this frame: a key went up and none of the action's keys is still held.
        public bool ButtonUp()
        {
            bool up = false;
            foreach (KeyCode k in keys)
            {
                if (Input.GetKeyUp(k)) up = true;
                if (Input.GetKey(k)) return false;
            }
            return up;
        }
    }
}
