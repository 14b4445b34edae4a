/*
 * Batches many axis-aligned boxes, each with its own colour, into one dynamic mesh drawn by a
 * single renderer. The index buffer is built once, for the full capacity, when the first cube is
 * added. After that only vertex positions and colours change: AddCube writes eight corners into
 * the arrays, and End uploads them to the mesh. Unused slots stay at the origin, so their
 * triangles have no area and draw nothing. Clean rewinds the write position so that a new set of
 * cubes starts again from slot zero.
 */
using UnityEngine;

namespace DalreVan
{
    public class StaticCubeSets : RenderElement
    {
        /// <summary>
        /// Vertex capacity; at 8 vertices per cube this holds 8000 cubes.
        /// </summary>
        private const int c_iMaxVertexCount = 64000;// 初始容量  
        private Mesh m_DrawMesh;//mesh    
        private Material m_MeshMaterial;
        private Vector3[] m_MeshVertexs = new Vector3[c_iMaxVertexCount];
        private Vector2[] m_UVs = new Vector2[c_iMaxVertexCount];
        private Color32[] m_MeshClrs = new Color32[c_iMaxVertexCount];
        /// <summary>
        /// 36 indices per 8-vertex cube is 4.5 per vertex, so 64000 * 9 / 2 = 288000 indices cover
        /// every cube slot.
        /// </summary>
        private int[] m_MeshIndices = new int[c_iMaxVertexCount * 9 / 2];
        bool m_bVertexDirty = false;
        /// <summary>
        /// Counts vertices, not cubes, and advances by 8 per AddCube.
        /// </summary>
        private int m_iCubeIndex = 0;

        public StaticCubeSets()
        {

        }

        /// <summary>
        /// Falls back to the built-in Diffuse shader when shaderName isn't found, and binds texture
        /// as _MainTex.
        /// </summary>
        public Material CreateMaterial(string shaderName, Texture2D texture)
        {
            Shader shader = Shader.Find(shaderName);
            if (shader == null)
            {
                shader = Shader.Find("Diffuse");
            }
            Material mtl = new Material(shader);
            mtl.SetTexture("_MainTex", texture);
            return mtl;
        }

        private void CreateMesh()
        {
            m_DrawMesh = new Mesh();
            // HideAndDontSave keeps the mesh out of the hierarchy and out of scene saves, so
            // OnDestroy has to destroy it explicitly.
            m_DrawMesh.hideFlags = HideFlags.HideAndDontSave;
            MeshFilter mf = GetComponent<MeshFilter>();
            // MarkDynamic hints that the vertex data will be rewritten often, which End does.
            m_DrawMesh.MarkDynamic();


            if (m_MeshMaterial == null)
            {
                m_MeshMaterial = CreateMaterial("UnLight/VertexColor", Texture2D.whiteTexture);
            }

            // Without a MeshFilter the mesh is still built, but nothing renders it.
            if (mf != null)
            {
                mf.GetComponent<Renderer>().receiveShadows = false;
                mf.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                mf.mesh = m_DrawMesh;
                mf.sharedMesh = m_DrawMesh;
                mf.sharedMesh.RecalculateBounds();
                mf.GetComponent<Renderer>().material = m_MeshMaterial;
            }

            // Fills every slot with an origin vertex and white, so cube slots not yet written
            // collapse to a single point.
            for (int i = 0; i < m_MeshVertexs.Length; ++i)
            {
                m_MeshVertexs[i] = Vector3.zero;
                m_UVs[i] = Vector3.zero;
                m_MeshClrs[i] = Color.white;
            }

            int startIndex = 0;
            int tempIndex = 0;

            // Each cube's 8 vertices get 36 indices: 6 faces of 2 triangles each. The faces come
            // in this order: top (0-3), bottom (4-7), -z side, +x side, -x side, +z side. Corner
            // numbering matches the order AddCube writes.
            for (int i = 0; i < m_MeshVertexs.Length; i += 8)
            {

                m_MeshIndices[tempIndex++] = startIndex;
                m_MeshIndices[tempIndex++] = startIndex + 1;
                m_MeshIndices[tempIndex++] = startIndex + 2;
                m_MeshIndices[tempIndex++] = startIndex;
                m_MeshIndices[tempIndex++] = startIndex + 2;
                m_MeshIndices[tempIndex++] = startIndex + 3;

                m_MeshIndices[tempIndex++] = startIndex + 4;
                m_MeshIndices[tempIndex++] = startIndex + 7;
                m_MeshIndices[tempIndex++] = startIndex + 6;
                m_MeshIndices[tempIndex++] = startIndex + 4;
                m_MeshIndices[tempIndex++] = startIndex + 6;
                m_MeshIndices[tempIndex++] = startIndex + 5;

                m_MeshIndices[tempIndex++] = startIndex + 3;
                m_MeshIndices[tempIndex++] = startIndex + 2;
                m_MeshIndices[tempIndex++] = startIndex + 6;
                m_MeshIndices[tempIndex++] = startIndex + 3;
                m_MeshIndices[tempIndex++] = startIndex + 6;
                m_MeshIndices[tempIndex++] = startIndex + 7;

                m_MeshIndices[tempIndex++] = startIndex + 2;
                m_MeshIndices[tempIndex++] = startIndex + 1;
                m_MeshIndices[tempIndex++] = startIndex + 5;
                m_MeshIndices[tempIndex++] = startIndex + 2;
                m_MeshIndices[tempIndex++] = startIndex + 5;
                m_MeshIndices[tempIndex++] = startIndex + 6;

                m_MeshIndices[tempIndex++] = startIndex + 0;
                m_MeshIndices[tempIndex++] = startIndex + 3;
                m_MeshIndices[tempIndex++] = startIndex + 7;
                m_MeshIndices[tempIndex++] = startIndex + 0;
                m_MeshIndices[tempIndex++] = startIndex + 7;
                m_MeshIndices[tempIndex++] = startIndex + 4;

                m_MeshIndices[tempIndex++] = startIndex + 0;
                m_MeshIndices[tempIndex++] = startIndex + 4;
                m_MeshIndices[tempIndex++] = startIndex + 1;
                m_MeshIndices[tempIndex++] = startIndex + 1;
                m_MeshIndices[tempIndex++] = startIndex + 4;
                m_MeshIndices[tempIndex++] = startIndex + 5;
                startIndex += 8;
            }

            // The triangles reference all 64000 vertices, so the vertex array is assigned before
            // the triangles. Otherwise Unity would reject the out-of-range indices.
            m_DrawMesh.vertices = m_MeshVertexs;
            m_DrawMesh.uv = m_UVs;
            m_DrawMesh.colors32 = m_MeshClrs;
            m_DrawMesh.triangles = m_MeshIndices;
        }

        /// <summary>
        /// Both the mesh and the material were created by this component, so it destroys them
        /// itself.
        /// </summary>
        void OnDestroy()
        {
            if (m_DrawMesh != null)
            {
                Destroy(m_DrawMesh);
                m_DrawMesh = null;
            }
            if (m_MeshMaterial != null)
            {
                Destroy(m_MeshMaterial);
                m_MeshMaterial = null;
            }
        }

        public void End()
        {
            // Only positions and colours are sent again; UVs and triangles don't change after
            // CreateMesh. Bounds are recalculated so culling uses the new extent of the cubes.
            if (m_bVertexDirty == true)
            {
                m_DrawMesh.vertices = m_MeshVertexs;
                m_DrawMesh.colors32 = m_MeshClrs;
                m_DrawMesh.RecalculateBounds();
                m_bVertexDirty = false;
            }
        }

        public void Clean()
        {
            // Resets only the slots used so far, since m_iCubeIndex counts vertices. It doesn't
            // mark the arrays dirty, so the mesh keeps showing the old cubes until a later AddCube
            // and End.
            for (int i = 0; i < m_iCubeIndex; ++i)
            {
                m_MeshVertexs[i] = Vector3.zero;
                m_UVs[i] = Vector3.zero;
                m_MeshClrs[i] = Color.white;
            }

            m_iCubeIndex = 0;
        }

        public bool AddCube(Vector3 vCenter, Vector3 vExtents, Color32 clr)
        {
            // The buffer is full after 8000 cubes. End runs so the cubes already added are
            // uploaded, and then the new cube is refused.
            if (m_iCubeIndex >= m_MeshVertexs.Length)
            {
                End();
                return false;
            }

            // The mesh is created lazily, when the first cube is added.
            if (m_DrawMesh == null)
            {
                CreateMesh();
            }

            // For center c and extents e, corners 0-3 form the top face (y + e.y) and corners 4-7
            // the bottom face. Each face goes (-x,+z), (+x,+z), (+x,-z), (-x,-z). For example,
            // c=(0,0,0) and e=(1,2,3) put corner 0 at (-1,2,3) and corner 6 at (1,-2,-3).
            m_MeshVertexs[m_iCubeIndex + 0] = new Vector3(vCenter.x - vExtents.x, vCenter.y + vExtents.y, vCenter.z + vExtents.z);
            m_MeshVertexs[m_iCubeIndex + 1] = new Vector3(vCenter.x + vExtents.x, vCenter.y + vExtents.y, vCenter.z + vExtents.z);
            m_MeshVertexs[m_iCubeIndex + 2] = new Vector3(vCenter.x + vExtents.x, vCenter.y + vExtents.y, vCenter.z - vExtents.z);
            m_MeshVertexs[m_iCubeIndex + 3] = new Vector3(vCenter.x - vExtents.x, vCenter.y + vExtents.y, vCenter.z - vExtents.z);

            m_MeshVertexs[m_iCubeIndex + 4] = new Vector3(vCenter.x - vExtents.x, vCenter.y - vExtents.y, vCenter.z + vExtents.z);
            m_MeshVertexs[m_iCubeIndex + 5] = new Vector3(vCenter.x + vExtents.x, vCenter.y - vExtents.y, vCenter.z + vExtents.z);
            m_MeshVertexs[m_iCubeIndex + 6] = new Vector3(vCenter.x + vExtents.x, vCenter.y - vExtents.y, vCenter.z - vExtents.z);
            m_MeshVertexs[m_iCubeIndex + 7] = new Vector3(vCenter.x - vExtents.x, vCenter.y - vExtents.y, vCenter.z - vExtents.z);

            for(int i = m_iCubeIndex; i < m_iCubeIndex + 8; ++i)
            {
                m_MeshClrs[i] = clr;
            }

            // The new positions reach the mesh only when End runs.
            m_bVertexDirty = true;
            m_iCubeIndex += 8;
            return true;
        }

    }
}
