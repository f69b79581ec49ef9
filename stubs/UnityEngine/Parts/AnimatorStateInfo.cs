// Stand-in for UnityEngine: AnimatorStateInfo, which state an Animator is in.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string stateName;

        internal AnimatorStateInfo(string stateName) { this.stateName = stateName; }

        /// <summary>True for the state's name, also written with its layer ("Base Layer.name").</summary>
        public bool IsName(string name) =>
            stateName != null && (name == stateName || name == "Base Layer." + stateName);
    }
}
