// Stand-in for the Unity engine (a host that is not rebuilt): Renderer and its kinds (mesh, skinned, line, trail, particle) and Projector.
// They keep their settings; material/materials follow Unity's rule of making per-renderer copies; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool[] m_Instanced = new bool[0];

        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public int sortingOrder { get; set; }

        /// <summary>The mesh whose bounds the renderer covers, if any.</summary>
        internal virtual Mesh BoundsMesh() { MeshFilter f = GetComponent<MeshFilter>(); return f != null ? f.sharedMesh : null; }
        /// <summary>The world-space box around the mesh (a point at the position when there is no mesh).</summary>
        public Bounds bounds
        {
            get
            {
                Mesh m = BoundsMesh();
                if (m == null) return new Bounds(transform.position, Vector3.zero);
                Bounds lb = m.bounds;
                return Bounds.Transformed(transform.localToWorldMatrix, lb.center, lb.extents);
            }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { sharedMaterials = m_Materials.Length <= 1 ? new[] { value } : Replace0(m_Materials, value); }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = new bool[m_Materials.Length]; }
        }
        /// <summary>The first material, copied for this renderer on first use (Unity's rule).</summary>
        public Material material
        {
            get { return m_Materials.Length == 0 ? null : Instance(0); }
            set { sharedMaterial = value; if (m_Instanced.Length > 0) { m_Instanced = (bool[])m_Instanced.Clone(); m_Instanced[0] = true; } }
        }
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++) Instance(i);
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; for (int i = 0; i < m_Instanced.Length; i++) m_Instanced[i] = true; }
        }
        static Material[] Replace0(Material[] a, Material m) { var c = (Material[])a.Clone(); c[0] = m; return c; }
        Material Instance(int i)
        {
            if (m_Instanced[i] || m_Materials[i] == null) return m_Materials[i];
            Material copy = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
            var mats = (Material[])m_Materials.Clone(); mats[i] = copy; m_Materials = mats;
            var inst = (bool[])m_Instanced.Clone(); inst[i] = true; m_Instanced = inst;
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        internal override Mesh BoundsMesh() { return sharedMesh; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];

        public int positionCount { get { return m_Positions.Length; } set { System.Array.Resize(ref m_Positions, value); } }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        [System.Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool loop { get; set; }
    }

    public class TrailRenderer : Renderer
    {
        /// <summary>
        /// Nothing adds points to this list, so it stays empty and GetPosition throws for any
        /// index, unlike Unity, whose trail records positions as the object moves.
        /// </summary>
        List<Vector3> m_Positions = new List<Vector3>();
        public float time { get; set; } = 5f;
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        public void Clear() { m_Positions.Clear(); }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public Vector3 pivot { get; set; }
    }

    public class Projector : Behaviour
    {
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100f;
        public float fieldOfView { get; set; } = 60f;
        public float aspectRatio { get; set; } = 1f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 10f;
        public int ignoreLayers { get; set; }
        public Material material { get; set; }
    }
}
