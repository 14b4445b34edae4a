// Stand-in for the Unity engine (a host that is not rebuilt): Mesh with real vertex/index arrays, bounds and CombineMeshes (normals are not kept);
// MeshFilter (with Unity's rule that .mesh makes an instance), CombineInstance, BoneWeight.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct BoneWeight
    {
        public int boneIndex0 { get; set; }
        public int boneIndex1 { get; set; }
        public int boneIndex2 { get; set; }
        public int boneIndex3 { get; set; }
        public float weight0 { get; set; }
        public float weight1 { get; set; }
        public float weight2 { get; set; }
        public float weight3 { get; set; }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        Color[] m_Colors = new Color[0];
        BoneWeight[] m_BoneWeights = new BoneWeight[0];
        Matrix4x4[] m_BindPoses = new Matrix4x4[0];
        List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

        public Mesh() { Resources.Track(this); }

        static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }
        public Vector3[] vertices { get { return Copy(m_Vertices); } set { m_Vertices = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_Uv); } set { m_Uv = Copy(value); } }
        public Color32[] colors32 { get { return Array.ConvertAll(m_Colors, c => (Color32)c); } set { m_Colors = value == null ? new Color[0] : Array.ConvertAll(value, c => (Color)c); } }
        public BoneWeight[] boneWeights { get { return Copy(m_BoneWeights); } set { m_BoneWeights = Copy(value); } }
        public Matrix4x4[] bindposes { get { return Copy(m_BindPoses); } set { m_BindPoses = Copy(value); } }
        public int vertexCount { get { return m_Vertices.Length; } }
        public Bounds bounds { get; set; }

        /// <summary>Every submesh's indices in one array; setting makes one submesh.</summary>
        public int[] triangles
        {
            get { var all = new List<int>(); foreach (int[] s in m_SubMeshes) all.AddRange(s); return all.ToArray(); }
            set { m_SubMeshes = new List<int[]> { Copy(value) }; RecalculateBounds(); }
        }
        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count < value) m_SubMeshes.Add(new int[0]);
                if (value < m_SubMeshes.Count) m_SubMeshes.RemoveRange(value, m_SubMeshes.Count - value);
            }
        }
        public int[] GetTriangles(int submesh) { return Copy(m_SubMeshes[submesh]); }

        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0]; m_Colors = new Color[0];
            m_Uv = new Vector2[0];
            m_BoneWeights = new BoneWeight[0];
            m_SubMeshes = new List<int[]> { new int[0] };
            bounds = default(Bounds);
        }
        public void MarkDynamic() { }
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = default(Bounds); return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Does nothing here because normals are not kept, unlike Unity, which computes vertex
        /// normals from the triangles.
        /// </summary>
        public void RecalculateNormals() { }

        /// <summary>Joins the meshes (transformed by their matrices) into this one, as one submesh or one per instance.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices) { CombineMeshes(combine, mergeSubMeshes, useMatrices, false); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices, bool hasLightmapData)
        {
            var v = new List<Vector3>(); var c = new List<Color>();
            var uv = new List<Vector2>(); var bw = new List<BoneWeight>();
            var subs = new List<int[]>(); var merged = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                int baseIndex = v.Count, count = m.m_Vertices.Length;
                Matrix4x4 mat = ci.transform;
                // An unset, all-zero matrix is skipped here and the vertices are kept as they are,
                // while Unity would apply it and collapse every vertex to the origin.
                bool use = useMatrices && mat != default(Matrix4x4);
                foreach (Vector3 p in m.m_Vertices) v.Add(use ? mat.MultiplyPoint3x4(p) : p);
                Fill(c, m.m_Colors, count);
                Fill(uv, m.m_Uv, count);
                Fill(bw, m.m_BoneWeights, count);
                int[] src = m.m_SubMeshes[Mathf.Clamp(ci.subMeshIndex, 0, m.m_SubMeshes.Count - 1)];
                var idx = new int[src.Length];
                for (int i = 0; i < src.Length; i++) idx[i] = src[i] + baseIndex;
                if (mergeSubMeshes) merged.AddRange(idx); else subs.Add(idx);
            }
            Clear();
            m_Vertices = v.ToArray();
            if (c.Count == v.Count) m_Colors = c.ToArray();
            if (uv.Count == v.Count) m_Uv = uv.ToArray();
            if (bw.Count == v.Count) m_BoneWeights = bw.ToArray();
            m_SubMeshes = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (subs.Count > 0 ? subs : new List<int[]> { new int[0] });
            RecalculateBounds();
        }
        // Adds a source channel (or defaults when the source lacks it) so that channels stay aligned with the vertices.
        static void Fill<T>(List<T> dst, T[] src, int count)
        {
            for (int i = 0; i < count; i++) dst.Add(src.Length == count ? src[i] : default(T));
        }

        internal override Object CloneObject()
        {
            var copy = (Mesh)base.CloneObject();
            copy.m_SubMeshes = new List<int[]>(m_SubMeshes.ConvertAll(Copy));
            Resources.Track(copy);
            return copy;
        }
        internal Mesh Instance()
        {
            var copy = (Mesh)CloneObject();
            copy.name = name + " Instance";
            return copy;
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        bool m_Instanced;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; m_Instanced = false; } }
        /// <summary>This filter's own copy of the shared mesh, made on first use (Unity's rule).</summary>
        public Mesh mesh
        {
            get
            {
                if (!m_Instanced) { m_Mesh = m_Mesh != null ? m_Mesh.Instance() : new Mesh(); m_Instanced = true; }
                return m_Mesh;
            }
            set { m_Mesh = value; m_Instanced = true; }
        }
    }
}
