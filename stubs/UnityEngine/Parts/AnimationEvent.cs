// Stand-in for UnityEngine: AnimationEvent, a method name called on the Animator's object at a time in a clip.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationEvent
    {
        /// <summary>Seconds from the start of the clip.</summary>
        public float time;
        /// <summary>Method called on the Animator's object (every MonoBehaviour that has it).</summary>
        public string functionName = "";
    }
}
