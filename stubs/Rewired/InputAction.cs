// Stand-in for Rewired: one defined action (its map category and the keys or mouse axis it reads).
using UnityEngine;

namespace Rewired
{
    internal class InputAction
    {
        public readonly string name;
        public readonly string category;
        public KeyCode[] buttonKeys;
        public bool isKeyAxis;
        public KeyCode positive;
        public KeyCode negative;
        public int mouseAxis = -1;

        public InputAction(string name, string category)
        {
            this.name = name;
            this.category = category;
        }

        KeyCode[] Keys
        {
            get
            {
                if (isKeyAxis) return new[] { positive, negative };
                return buttonKeys ?? new KeyCode[0];
            }
        }

        public float Axis()
        {
            if (mouseAxis >= 0)
            {
                Vector2 d = Input.mouseDelta;
                return mouseAxis == 0 ? d.x : d.y;
            }
            if (isKeyAxis)
            {
                float v = 0;
                if (Input.GetKey(positive)) v += 1;
                if (Input.GetKey(negative)) v -= 1;
                return v;
            }
            return Held() ? 1 : 0;
        }

        bool Held()
        {
            foreach (KeyCode k in Keys) if (Input.GetKey(k)) return true;
            return false;
        }

        public bool Button()
        {
            if (mouseAxis >= 0) return Axis() != 0;
            return Held();
        }

        // Pressed this frame: a key went down and none of the action's keys was already held.
        public bool ButtonDown()
        {
            if (mouseAxis >= 0) return false;
            bool down = false;
            foreach (KeyCode k in Keys)
            {
                if (Input.GetKeyDown(k)) down = true;
                else if (Input.GetKey(k)) return false;
            }
            return down;
        }

        // Released this frame: a key went up and none of the action's keys is still held.
        public bool ButtonUp()
        {
            if (mouseAxis >= 0) return false;
            bool up = false;
            foreach (KeyCode k in Keys)
            {
                if (Input.GetKeyUp(k)) up = true;
                if (Input.GetKey(k)) return false;
            }
            return up;
        }
    }
}
