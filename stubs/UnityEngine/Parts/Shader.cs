// Stand-in for UnityEngine: Shader, a named placeholder found by Shader.Find.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        private Shader(string name) { this.name = name; }

        /// <summary>The same Shader object for the same name (until Engine.Reset).</summary>
        public static Shader Find(string name)
        {
            if (!found.TryGetValue(name, out Shader s))
            {
                s = new Shader(name);
                found[name] = s;
            }
            return s;
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.OnReset += () => found.Clear();
        }
    }
}
