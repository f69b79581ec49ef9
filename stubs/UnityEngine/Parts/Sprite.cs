// Stand-in for UnityEngine: Sprite, a named placeholder image.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        /// <summary>Host side: a placeholder sprite with this name.</summary>
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
