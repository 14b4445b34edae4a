// Stand-in for the Unity engine (a host that is not rebuilt): UIVertex and VertexHelper, the vertex and triangle lists that UI graphics fill and hand to a Mesh.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        internal readonly List<UIVertex> m_Verts = new List<UIVertex>();
        internal readonly List<int> m_Triangles = new List<int>();

        public int currentVertCount { get { return m_Verts.Count; } }
        public void Clear() { m_Verts.Clear(); m_Triangles.Clear(); }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { m_Verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 }); }
        public void AddVert(UIVertex v) { m_Verts.Add(v); }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Triangles.Add(idx0); m_Triangles.Add(idx1); m_Triangles.Add(idx2); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }

        /// <summary>Adds the rect as a quad (bottom-left, top-left, top-right, bottom-right) with the UV rect, as two triangles.</summary>
        internal void AddQuad(Rect r, Color32 color, Rect uv)
        {
            int n = m_Verts.Count;
            AddVert(new Vector3(r.xMin, r.yMin), color, new Vector2(uv.xMin, uv.yMin));
            AddVert(new Vector3(r.xMin, r.yMax), color, new Vector2(uv.xMin, uv.yMax));
            AddVert(new Vector3(r.xMax, r.yMax), color, new Vector2(uv.xMax, uv.yMax));
            AddVert(new Vector3(r.xMax, r.yMin), color, new Vector2(uv.xMax, uv.yMin));
            AddTriangle(n, n + 1, n + 2);
            AddTriangle(n + 2, n + 3, n);
        }

        public void FillMesh(Mesh mesh)
        {
            int n = m_Verts.Count;
            var pos = new Vector3[n]; var col = new Color32[n]; var uv = new Vector2[n];
            for (int i = 0; i < n; i++) { pos[i] = m_Verts[i].position; col[i] = m_Verts[i].color; uv[i] = m_Verts[i].uv0; }
            mesh.Clear();
            mesh.vertices = pos;
            mesh.colors32 = col;
            mesh.uv = uv;
            mesh.triangles = m_Triangles.ToArray();
        }
    }
}
