/*
 * Builds and drives a flat grid mesh, a halo, that follows a target and drapes over the ground
 * under it. SetData stores the sizes and builds a parent object with a child that holds the mesh.
 * It then fills the vertex, UV and triangle arrays and asks the static loader delegates for
 * materials; materials that arrive later come in through AsyncLoadNotify. Each Update moves the
 * parent to the target, samples the ground height again for every vertex and uploads the arrays to
 * the mesh. Recover destroys the mesh and objects so a later SetData can reuse the instance.
 */
using FootHalo;
using UnityEngine;

namespace FootHalo
{
    public class FootHaloObject
    {
        private LogicObjectBase m_target;
        private string m_path;
        /// <summary>
        /// Material paths used by the multi-material SetData. m_mats holds one slot per entry in
        /// the same order, so a path's index picks its material slot.
        /// </summary>
        private string[] m_paths;
        private float m_width;
        private float m_height;
        private uint m_segmentX;
        private uint m_segmentY;
        private float m_yOffset;
        private bool m_isRotByTarget;
        private bool m_isAlawysOnGround;

        /// <summary>
        /// m_renderObject is placed at the target each frame and carries the rotation. m_halo is
        /// its child, shifted so the grid is centred on the parent.
        /// </summary>
        private GameObject m_renderObject;
        private GameObject m_halo;

        private Material m_mat;

        private Material[] m_mats;

        private MeshFilter m_meshFilter;
        private MeshRenderer m_meshRenderer;
        private Mesh m_mesh;

        private Vector3[] m_vertices;
        private int[] m_triangles;
        private Vector2[] m_uvs;

        #region 加载资源模块相关
        
        /// <summary>
        /// Static hooks shared by every halo. loadMaterial resolves a path to a material and may
        /// return null; getMaterialsFromResObject turns a loaded resource into a material inside
        /// AsyncLoadNotify.
        /// </summary>
        public static LoadMaterialFun loadMaterial;
        public delegate Material LoadMaterialFun(string effectPath,FootHaloObject fho);
        public LoadPartEffectMaterialCallBack loadPartEffectMaterialCallBack;
        public delegate void LoadPartEffectMaterialCallBack(Material m, string fatherName);
        public static GetMaterialsFromResObject getMaterialsFromResObject;
        public delegate Material GetMaterialsFromResObject(object resObj);
        /// <summary>
        /// Matches a finished load by name. If the single path equals strObjectName the result goes
        /// to m_mat; otherwise its index in m_paths picks the m_mats slot. Names that match neither
        /// are ignored, but the renderer materials are still rebuilt. Returns false only for a null
        /// resource.
        /// </summary>
        public bool AsyncLoadNotify(object resObj, string strObjectName, int iParameter)
        {
            if (resObj == null)
                return false;

            if (m_path != null && m_path != string.Empty && m_path == strObjectName)
            {
                if (getMaterialsFromResObject != null)
                {
                    m_mat = getMaterialsFromResObject(resObj);
                }
            }
            else if (m_paths != null && m_paths.Length != 0)
            {
                int index = -1;
                index = System.Array.IndexOf(m_paths, strObjectName);
                if (index >= 0)
                {
                    if (getMaterialsFromResObject != null)
                    {
                        m_mats[index] = getMaterialsFromResObject(resObj);
                    }
                }
            }
            RefreshHaloMaterial();
            return true;
        }

        /// <summary>
        /// Rebuilds the renderer's material array with m_mat first, then every m_mats slot in
        /// order. Example: m_mat set plus two paths gives an array of three; with no m_mat the
        /// array holds just the m_mats entries, null slots included.
        /// </summary>
        private void RefreshHaloMaterial()
        {
            if (m_mat == null && (m_mats == null || m_mats.Length == 0))
                return;
            int matsCount = m_mats == null ? 0 : m_mats.Length;
            Material[] setMats = new Material[matsCount + (m_mat == null ? 0 : 1)];
            int setIndex = 0;
            if (m_mat != null)
                setMats[setIndex++] = m_mat;
            for (int i = 0; i < matsCount; ++i)
                setMats[setIndex++] = m_mats[i];
            m_meshRenderer.materials = setMats;
        }

        private Material LoadMaterial(string path)
        {
            if (loadMaterial != null)
                return loadMaterial(path, this);

            return null;
        }
        #endregion

        Vector3 m_pos;

        #region 功能模块
        /// <summary>
        /// Geometry must be built before the material is applied, because RefreshHaloMaterial
        /// writes to the renderer that CreateObject adds.
        /// </summary>
        public void SetData(LogicObjectBase target, string path,  float width, float height, 
            uint segmentX, uint segmentY, float yOffset, bool isRotBytarget, bool isAlawysOnGround)
        {
            m_target = target;
            m_path = path;
            m_width = width;
            m_height = height;
            m_segmentX = segmentX;
            m_segmentY = segmentY;
            m_yOffset = yOffset;
            m_isRotByTarget = isRotBytarget;
            m_isAlawysOnGround = isAlawysOnGround;

            CreateObject();
            CreateVertives();
            CreateUV();
            CreateTriangles();

            // When the loader returns null, the renderer keeps no material until AsyncLoadNotify
            // delivers one under the same path.
            m_mat = LoadMaterial(path);
            if (m_mat != null)
            {
                
                RefreshHaloMaterial();
            }
        }

        public void SetData(LogicObjectBase target,string[] paths, float width, float height,
            uint segmentX, uint segmentY, float yOffset, bool isRotBytarget, bool isAlawysOnGround)
        {
            m_target = target;
            m_paths = paths;
            m_width = width;
            m_height = height;
            m_segmentX = segmentX;
            m_segmentY = segmentY;
            m_yOffset = yOffset;
            m_isRotByTarget = isRotBytarget;
            m_isAlawysOnGround = isAlawysOnGround;

            CreateObject();
            CreateVertives();
            CreateUV();
            CreateTriangles();

            // Each path gets a slot even if its load returns null. canLoad skips the renderer
            // update only when every slot stayed empty.
            m_mats = new Material[paths.Length];
            bool canLoad = false;
            Material inLoadM;
            for (int i = 0; i < paths.Length; ++i)
            {
                inLoadM = loadMaterial(paths[i], this);
                if (inLoadM != null)
                {
                    canLoad = true;
                    m_mats[i] = inLoadM;
                    
                }
            }

            if(canLoad)
            {
                RefreshHaloMaterial();
            }
        }

        /// <summary>
        /// Destroys the halo's objects. m_paths, m_mats and the always-on-ground flag are not reset
        /// here. The next SetData overwrites them.
        /// </summary>
        public void Recover()
        {
            m_target = null;
            m_path = string.Empty;
            m_width = 0f;
            m_height = 0f;
            m_yOffset = 0f;
            m_segmentX = 0;
            m_segmentY = 0;
            m_isRotByTarget = false;

            m_mat = null;
            if (m_mesh != null)
                UnityEngine.Object.Destroy(m_mesh);
            m_mesh = null;
            m_vertices = null;
            GameObject.Destroy(m_renderObject);
        }

        /// <summary>
        /// Order matters here. The parent is moved first so the vertex world positions used for
        /// ground sampling are current, and SetMesh then uploads the heights just written.
        /// </summary>
        public void Update()
        {
            UpdatePosAndRot();
            UpdateGroundHeightOffset();
            SetMesh();
        }

        private void CreateObject()
        {
            m_renderObject = new GameObject();

            m_halo = new GameObject();

            m_halo.transform.parent = m_renderObject.transform;
            // Shifts the grid by half its size so the target sits at its centre. Example: width 2
            // and height 2 put the child at (-1, 0, -1), so the grid spans -1 to 1 on x and z
            // around the parent.
            m_halo.transform.localPosition = new Vector3(-m_width / 2f, 0f, -m_height / 2f);
            
            m_meshFilter = m_halo.AddComponent<MeshFilter>();
            // Reading MeshFilter.mesh gives the mesh instance that SetMesh later refills every
            // frame.
            m_mesh = m_meshFilter.mesh;
            m_meshRenderer = m_halo.AddComponent<MeshRenderer>();
        }

        private void SetMesh()
        {
            if (m_mesh == null || m_meshFilter == null)
                return;

            m_mesh.Clear();
            m_mesh.vertices = m_vertices;
            m_mesh.uv = m_uvs;
            m_mesh.triangles = m_triangles;
            m_mesh.RecalculateNormals();
            m_mesh.RecalculateBounds();
        }

        Vector3 m_euler = Vector3.zero;
        private void UpdatePosAndRot()
        {
            if (m_renderObject == null || m_target == null)
                return;

            // With the always-on-ground flag, the target's height is replaced by the ground height
            // below it. yOffset is added in either case.
            m_pos = m_target.GetPosition();

            if(m_isAlawysOnGround)
            {
                m_pos.y = PhysicsUtil.GetGroundHeight(m_pos);
            }

            m_pos.y += m_yOffset;

            m_renderObject.transform.position = m_pos;

            // Only the yaw is copied from the target; the x and z angles in m_euler stay 0.
            if (m_isRotByTarget)
            {
                m_euler.y = m_target.GetYAngle();
                m_renderObject.transform.eulerAngles = m_euler;
            }
        }

        /// <summary>
        /// Sets each vertex's local height to the ground under that vertex minus the ground under
        /// the target. With the always-on-ground flag the parent already sits at the target's
        /// ground plus yOffset. So a vertex over ground 0.3 higher ends 0.3 above the parent,
        /// following the terrain with the same yOffset.
        /// </summary>
        private void UpdateGroundHeightOffset()
        {
            if (m_halo == null)
                return;
            if (m_vertices.Length == 0)
                return;
            Vector3 worldpos = m_halo.transform.localToWorldMatrix.MultiplyPoint(m_vertices[0]);
            float lineground = PhysicsUtil.GetGroundHeight(m_target.GetPosition());
            float groundheight;
            bool isportal = false;
            for (int i = 0; i < m_vertices.Length; i++)
            {
                worldpos = m_halo.transform.localToWorldMatrix.MultiplyPoint(m_vertices[i]);
                groundheight = PhysicsUtil.GetGroundHeight(worldpos, ref isportal);
                groundheight = groundheight - lineground;
                
                m_vertices[i].y = groundheight;
            }
        }

        /// <summary>
        /// Lays out (segmentX+1)*(segmentY+1) vertices row by row at height 0, with x along the
        /// columns and z along the rows. Example: width 2, height 2 and 5 segments each give 36
        /// vertices spaced 0.4 apart. The index is j + i*(segmentX+1).
        /// </summary>
        private void CreateVertives()
        {
            int len = Mathf.FloorToInt((m_segmentX + 1) * (m_segmentY + 1));
            
            float stepSegXF = m_width / m_segmentX;
            float stepSegYF = m_height / m_segmentY;
            int verCount = 0;
            m_vertices = new Vector3[len];

            for (int i = 0; i <= m_segmentY; i++)
            {
                for (int j = 0; j <= m_segmentX; j++)
                {
                    // index         /j
                    //              /
                    //            i/ 
                    m_vertices[verCount] = new Vector3(j * stepSegXF, 0, i * stepSegYF);
                    verCount++;
                }
            }
            
        }

        /// <summary>
        /// UVs run from 0 to 1 across the grid in vertex order, so u = j/segmentX and v =
        /// i/segmentY. With 5 segments, vertex 7 (i=1, j=1) gets (0.2, 0.2).
        /// </summary>
        private void CreateUV()
        {
            int len = Mathf.FloorToInt((m_segmentX + 1) * (m_segmentY + 1));
            m_uvs = new Vector2[len];
            float StepSegX = 1f / m_segmentX;
            float StepSegY = 1f / m_segmentY;
            uint uvCount = 0;
            for (int i = 0; i <= m_segmentY; i++)
            {
                for (int j = 0; j <= m_segmentX; j++)
                {
                    m_uvs[(int)uvCount] = new Vector2((float)j * StepSegX, i * StepSegY);
                    uvCount++;
                }
            }
        }

        /// <summary>
        /// Each cell becomes two triangles from its corners self and self+1 on one row and oppsite
        /// and oppsite+1 on the next. Example with segmentX 5: cell i=0, j=0 has self 0 and oppsite
        /// 6, giving (0,7,1) and (0,6,7), both wound the same way.
        /// </summary>
        private void CreateTriangles()
        {
            int len = Mathf.FloorToInt((m_segmentX + 1) * (m_segmentY + 1));
            m_triangles = new int[len * 6];
            uint triCount = 0;
            int segTemp;
            int self;
            int oppsite;
            for (int i = 0; i < m_segmentY; i++)
            {
                for (int j = 0; j < m_segmentX; j++)
                {
                    segTemp = Mathf.FloorToInt(m_segmentX) + 1;
                    self = j + i * segTemp;
                    oppsite = j + (i + 1) * (segTemp);
                    m_triangles[(int)triCount] = self;
                    m_triangles[(int)triCount + 1] = oppsite + 1;
                    m_triangles[(int)triCount + 2] = self + 1;

                    m_triangles[(int)triCount + 3] = self;
                    m_triangles[(int)triCount + 4] = oppsite;
                    m_triangles[(int)triCount + 5] = oppsite + 1;

                    triCount += 6;
                }
            }
        }

        #endregion
    }
        
}
