// Stand-in for UnityEngine: Renderer and its kinds (MeshRenderer, LineRenderer, TrailRenderer); state only,
// but reading material(s) gives this renderer its own copies, as the engine does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material[] m_Materials = new Material[0];
        // The copies this renderer made ("<name> (Instance)"); a clone does not own them.
        [System.NonSerialized] private readonly List<Material> m_Instances = new List<Material>();

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }

        // Slot i's material, first replaced by this renderer's own copy unless it is one already.
        Material Own(int i)
        {
            Material m = m_Materials[i];
            if (m != null && !m_Instances.Contains(m))
            {
                m = new Material(m);
                m_Instances.Add(m);
                m_Materials[i] = m;
            }
            return m;
        }

        /// <summary>Like Unity, the first read after a material is assigned makes this renderer's own copy; later reads return it.</summary>
        public Material material
        {
            get => m_Materials.Length > 0 ? Own(0) : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        /// <summary>Slot 0's material as it is, with no copy made.</summary>
        public Material sharedMaterial => m_Materials.Length > 0 ? m_Materials[0] : null;

        /// <summary>Like Unity, reading gives a copy of the array of this renderer's own materials and assigning copies the given one.</summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++) Own(i);
                return (Material[])m_Materials.Clone();
            }
            set => m_Materials = (Material[])value.Clone();
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] private List<Vector3> m_Positions = new List<Vector3>();

        /// <summary>Growing keeps the old points and adds zero points; shrinking drops the last ones.</summary>
        public int positionCount
        {
            get => m_Positions.Count;
            set
            {
                while (m_Positions.Count > value) m_Positions.RemoveAt(m_Positions.Count - 1);
                while (m_Positions.Count < value) m_Positions.Add(Vector3.zero);
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Count)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        /// <summary>Copies the points into the array (as many as fit); returns how many were copied.</summary>
        public int GetPositions(Vector3[] positions)
        {
            int n = System.Math.Min(positions.Length, m_Positions.Count);
            for (int i = 0; i < n; i++) positions[i] = m_Positions[i];
            return n;
        }
    }
}
