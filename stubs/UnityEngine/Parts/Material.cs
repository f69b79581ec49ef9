// Stand-in for UnityEngine: Material, keeps its colour, float and texture-offset properties (draws nothing).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        /// <summary>Host side: a placeholder material with this name.</summary>
        public Material(string name)
        {
            this.name = name;
        }

        /// <summary>Engine side: a renderer's own copy of source, as Unity names it.</summary>
        internal Material(Material source) : this(source.name + " (Instance)")
        {
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        // A colour never set reads as white, the usual shader default.
        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
    }
}
