// Stand-in for UnityEngine.Renderer (engine not available outside Unity): enabled and the materials, with material/materials instancing the shared ones on first access as Unity does; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        [SerializeField]
        private Material[] m_Materials = new Material[0];

        private readonly HashSet<Material> instances = new HashSet<Material>();

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }

        /// <summary>
        /// A zero-size box at the object's position; Unity's renderer bounds enclose the drawn
        /// geometry in world space.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0)
                {
                    m_Materials = new Material[1];
                }
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get => (Material[])m_Materials.Clone();
            set => m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
        }

        public Material material
        {
            get
            {
                if (m_Materials.Length == 0)
                {
                    return null;
                }
                return m_Materials[0] = Instance(m_Materials[0]);
            }
            set => sharedMaterial = value;
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++)
                {
                    m_Materials[i] = Instance(m_Materials[i]);
                }
                return (Material[])m_Materials.Clone();
            }
        }

        private Material Instance(Material shared)
        {
            if (shared == null || instances.Contains(shared))
            {
                return shared;
            }
            Material copy = new Material(shared) { name = shared.name + " (Instance)" };
            instances.Add(copy);
            return copy;
        }
    }
}
