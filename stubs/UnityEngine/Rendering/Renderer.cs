// Stand-in for the Unity engine (a host that is not rebuilt): Renderer and its kinds (mesh, skinned, line, trail, particle) and Projector.
// They keep their settings; material/materials follow Unity's rule of making per-renderer copies; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }
    public enum LineAlignment { View = 0, Local = 1, TransformZ = 1 }
    public enum LineTextureMode { Stretch = 0, Tile = 1, DistributePerSegment = 2, RepeatPerSegment = 3 }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool[] m_Instanced = new bool[0];

        public bool enabled { get; set; } = true;
        /// <summary>Visible to some camera: here, enabled on an active object.</summary>
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public int realtimeLightmapIndex { get; set; } = -1;
        public Vector4 realtimeLightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public Transform probeAnchor { get; set; }
        public MotionVectorGenerationMode motionVectorGenerationMode { get; set; } = MotionVectorGenerationMode.Object;
        public bool allowOcclusionWhenDynamic { get; set; } = true;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int rendererPriority { get; set; }
        public uint renderingLayerMask { get; set; } = 1;
        public bool isPartOfStaticBatch { get { return false; } }
        public Matrix4x4 localToWorldMatrix { get { return transform.localToWorldMatrix; } }
        public Matrix4x4 worldToLocalMatrix { get { return transform.worldToLocalMatrix; } }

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
                Matrix4x4 w = transform.localToWorldMatrix;
                var b = new Bounds(w.MultiplyPoint3x4(lb.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(w.MultiplyPoint3x4(lb.center + Vector3.Scale(lb.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                return b;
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
        public void GetSharedMaterials(List<Material> m) { m.Clear(); m.AddRange(m_Materials); }
        public void GetMaterials(List<Material> m) { m.Clear(); m.AddRange(materials); }
        static Material[] Replace0(Material[] a, Material m) { var c = (Material[])a.Clone(); c[0] = m; return c; }
        Material Instance(int i)
        {
            if (m_Instanced[i] || m_Materials[i] == null) return m_Materials[i];
            Material copy = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
            var mats = (Material[])m_Materials.Clone(); mats[i] = copy; m_Materials = mats;
            var inst = (bool[])m_Instanced.Clone(); inst[i] = true; m_Instanced = inst;
            return copy;
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties) { m_Block = properties; }
        public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.CopyFrom(m_Block); }
        MaterialPropertyBlock m_Block;
    }

    /// <summary>Per-renderer overrides of material values, kept as set.</summary>
    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public bool isEmpty { get { return m_Values.Count == 0; } }
        public void Clear() { m_Values.Clear(); }
        internal void CopyFrom(MaterialPropertyBlock other) { m_Values.Clear(); if (other != null) foreach (var p in other.m_Values) m_Values[p.Key] = p.Value; }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
        public void SetFloat(int id, float value) { m_Values[Shader.IdToName(id)] = value; }
        public void SetColor(string name, Color value) { m_Values[name] = value; }
        public void SetColor(int id, Color value) { m_Values[Shader.IdToName(id)] = value; }
        public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
        public void SetTexture(string name, Texture value) { m_Values[name] = value; }
        public float GetFloat(string name) { return m_Values.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public Color GetColor(string name) { return m_Values.TryGetValue(name, out object v) && v is Color c ? c : default(Color); }
        public Vector4 GetVector(string name) { return m_Values.TryGetValue(name, out object v) && v is Vector4 c ? c : default(Vector4); }
        public Texture GetTexture(string name) { return m_Values.TryGetValue(name, out object v) ? v as Texture : null; }
    }

    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        Dictionary<int, float> m_BlendWeights = new Dictionary<int, float>();
        internal override void AfterClone() { m_BlendWeights = new Dictionary<int, float>(m_BlendWeights); }
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public SkinQuality quality { get; set; } = SkinQuality.Auto;
        public bool updateWhenOffscreen { get; set; }
        public bool skinnedMotionVectors { get; set; } = true;
        public Bounds localBounds { get; set; }
        internal override Mesh BoundsMesh() { return sharedMesh; }
        /// <summary>Copies the mesh as it is (no skinning is computed).</summary>
        public void BakeMesh(Mesh mesh)
        {
            if (sharedMesh == null) { mesh.Clear(); return; }
            mesh.vertices = sharedMesh.vertices; mesh.normals = sharedMesh.normals; mesh.uv = sharedMesh.uv; mesh.colors = sharedMesh.colors;
            mesh.subMeshCount = sharedMesh.subMeshCount;
            for (int i = 0; i < sharedMesh.subMeshCount; i++) mesh.SetTriangles(sharedMesh.GetTriangles(i), i);
        }
        public float GetBlendShapeWeight(int index) { return m_BlendWeights.TryGetValue(index, out float w) ? w : 0f; }
        public void SetBlendShapeWeight(int index, float value) { m_BlendWeights[index] = value; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];
        internal override void AfterClone() { m_Positions = (Vector3[])m_Positions.Clone(); }

        public int positionCount { get { return m_Positions.Length; } set { System.Array.Resize(ref m_Positions, value); } }
        [System.Obsolete] public int numPositions { get { return positionCount; } set { positionCount = value; } }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        public void SetPositions(Vector3[] positions) { m_Positions = (Vector3[])positions.Clone(); }
        public int GetPositions(Vector3[] positions)
        {
            int n = Mathf.Min(positions.Length, m_Positions.Length);
            System.Array.Copy(m_Positions, positions, n);
            return n;
        }
        [System.Obsolete] public void SetVertexCount(int count) { positionCount = count; }
        [System.Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        [System.Obsolete] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public AnimationCurve widthCurve { get; set; } = AnimationCurve.Linear(0f, 1f, 1f, 1f);
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public int numCapVertices { get; set; }
        public int numCornerVertices { get; set; }
        public LineAlignment alignment { get; set; }
        public LineTextureMode textureMode { get; set; }
    }

    public class TrailRenderer : Renderer
    {
        List<Vector3> m_Positions = new List<Vector3>();
        internal override void AfterClone() { m_Positions = new List<Vector3>(m_Positions); }
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float minVertexDistance { get; set; } = 0.1f;
        public bool autodestruct { get; set; }
        public bool emitting { get; set; } = true;
        public int numCapVertices { get; set; }
        public int numCornerVertices { get; set; }
        public int positionCount { get { return m_Positions.Count; } }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        public void AddPosition(Vector3 position) { m_Positions.Add(position); }
        public void Clear() { m_Positions.Clear(); }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; } = ParticleSystemRenderMode.Billboard;
        public Mesh mesh { get; set; }
        public Material trailMaterial { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public float minParticleSize { get; set; }
        public float sortingFudge { get; set; }
        public float velocityScale { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float cameraVelocityScale { get; set; }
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
