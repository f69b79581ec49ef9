// Stand-in for UnityEngine: LayerMask, a bit mask of layers (bit n = layer n), convertible to and from int.
namespace UnityEngine
{
    [System.Serializable]
    public struct LayerMask
    {
        private int m_Mask;

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { m_Mask = mask };
    }
}
