// Stand-in for Unity's Renderer family (MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer) and MeshFilter/Mesh: state only, nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";

        Material[] m_Materials;

        /// <summary>
        /// The shared materials; a renderer that was given none has one default material.
        /// </summary>
        public Material[] sharedMaterials
        {
            get { return (Material[])Shared().Clone(); }
            set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }

        public Material sharedMaterial
        {
            get { Material[] shared = Shared(); return shared.Length > 0 ? shared[0] : null; }
            set
            {
                Material[] shared = Shared();
                if (shared.Length == 0)
                {
                    m_Materials = new Material[1];
                }
                m_Materials[0] = value;
            }
        }

        /// <summary>
        /// This renderer's own copy of the first material, made on first read.
        /// </summary>
        public Material material
        {
            get { return Shared().Length > 0 ? Instance(0) : null; }
            set { sharedMaterial = value; }
        }

        /// <summary>
        /// This renderer's own copies of its materials, made on first read.
        /// </summary>
        public Material[] materials
        {
            get
            {
                Material[] shared = Shared();
                for (int i = 0; i < shared.Length; i++)
                {
                    Instance(i);
                }
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; }
        }

        /// <summary>
        /// World-space box: the transform's position and scale.
        /// </summary>
        public Bounds bounds
        {
            // Unity fits this box to the mesh or sprite, but in this stub it is the transform's
            // position and lossy scale, however big the mesh is.
            get { return new Bounds(transform.position, transform.lossyScale); }
        }

        Material[] Shared()
        {
            if (m_Materials == null)
            {
                m_Materials = new[] { new Material(Shader.Find("Standard")) { name = "Default-Material" } };
            }
            return m_Materials;
        }

        Material Instance(int index)
        {
            Material shared = m_Materials[index];
            if (shared != null && shared.owner != this)
            {
                m_Materials[index] = new Material(shared) { name = shared.name + " (Instance)", owner = this };
            }
            return m_Materials[index];
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, Mathf.Max(0, value)); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Positions[index];
        }
    }

    /// <summary>
    /// This stub's Mesh holds no geometry, unlike Unity's, which carries vertices, triangles and
    /// normals.
    /// </summary>
    public sealed class Mesh : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null)
                {
                    sharedMesh = new Mesh();
                }
                return sharedMesh;
            }
            set { sharedMesh = value; }
        }
    }
}
