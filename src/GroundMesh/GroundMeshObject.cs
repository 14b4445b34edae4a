/*
 * Builds a grid mesh at a fixed place and facing; it hugs the ground, lives for a set time and
 * animates float properties of its material. SetData stores the settings in GData and builds a
 * pooled parent with a child mesh. The child stays hidden until a material is applied, either at
 * once or later through OnLoadSuccess. Each Update ends the object once its duration is exceeded;
 * otherwise it samples the ground height again (only once if static) and advances the tweens.
 * Teardown runs in order: Release first, then the system's Destory, then the pool's Recover before
 * reuse.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic.Mono;
using GroundMesh;

namespace GroundMesh
{
    public class GroundMeshObject
    {
        GroundMeshData m_GroundMeshData = new GroundMeshData();
        public GroundMeshData GData
        {
            get { return m_GroundMeshData; }
        }
        
        public GameObject RenderObject
        {
            get { return m_RenderObject; }
        }

        public GameObject MainBody
        {
            get { return m_MainBody; }
        }
        private GameObject m_RenderObject;
        private GameObject m_MainBody;

        public Material Mat
        {
            get { return m_mat; }
        }
        private Material m_mat;

        private MeshFilter m_meshFilter;
        private MeshRenderer m_meshRenderer;
        private Mesh m_mesh;

        private Vector3[] m_vertices;
        private int[] m_triangles;
        private Vector2[] m_uvs;

        private float m_nowTime = 0;

        // tweenData
        private Dictionary<string, float> m_MaterailData = new Dictionary<string, float>();
        private float m_DataTweenPassTime;
        private float m_dataTweenPassRate;
        private float m_FromFloat;
        private float m_ToFloat;
        private float m_curFloat;
        private List<GroundMeshObjectTweenStruct> m_tweenDataList = new List<GroundMeshObjectTweenStruct>();
        private GroundMeshObjectTweenStruct tempGmots;
        int index = 0;

        //sharder graund height
        private bool m_IsUpdateGroundHeightOnce = false;

        #region 加载资源模块相关

        /// <summary>
        /// Rejects a null resource, or an object whose render objects were not built. After the
        /// material is stored, RefreshMaterial must show the body and assign the material first;
        /// only then can stored floats and current tween values be written to it.
        /// </summary>
        public bool OnLoadSuccess(object resObj)
        {
            if (resObj == null)
                return false;

            if (m_RenderObject == null || m_MainBody == null)
                return false;

            m_mat = resObj as Material;
            GData.m_bIsLoaded = true;

            RefreshMaterial();
            RefreshMaterialData();
            UpdateTweenData();

            return true;
        }

        public virtual void OnLoadError(string strFileName, object attachObject, string strErrorInfo)
        {
        }

        private void RefreshMaterial()
        {
            if (m_mat == null)
                return;
            
            m_MainBody.SetActive(true);
            m_meshRenderer.materials = new Material[] { m_mat };
        }

        /// <summary>
        /// Passes the whole object to the hook rather than the path.
        /// </summary>
        private Material LoadMaterial(string path)
        {
            if (GroundMeshData.LoadMaterialRes != null)
                return GroundMeshData.LoadMaterialRes(this);

            return null;
        }
        #endregion

        #region 功能模块
        public void SetData(string path, Vector3 pos, Vector3 forward, float width, float height,
            Vector3 offset, uint segmentX = 2, uint segmentY = 2, bool isStatic = true)
        {
            GData.SetData(path, pos, forward, width, height, offset, segmentX, segmentY, isStatic);

            
            CreateObject();
            CreateVertives();
            CreateUV();
            CreateTriangles();
            // The body is hidden right after being built and shown again by RefreshMaterial, so
            // the mesh does not appear without its material.
            m_MainBody.SetActive(false);
            Material m = LoadMaterial(path);
            if (m != null)
            {
                m_mat = m;
                RefreshMaterial();
            }
        }

        public Vector3 Pos
        {
            get
            {
                return GData.m_pos;
            }

            // Setting Pos moves the parent but leaves the vertex heights; ResetGroundHeightOffset
            // samples them again for the new place.
            set
            {
                GData.m_pos = value;
                if (m_RenderObject != null)
                {
                    m_RenderObject.transform.position = GData.m_pos;
                }
            }
        }

        /// <summary>
        /// The value is stored even before any material is assigned, and RefreshMaterialData writes
        /// it once one is.
        /// </summary>
        public void SetMaterialData(string tweenDataStr, float value)
        {
            m_MaterailData[tweenDataStr] = value;
            if (m_meshRenderer.materials != null && m_meshRenderer.materials.Length != 0)
            {
                m_meshRenderer.materials[0].SetFloat(tweenDataStr, value);
            }
        }

        private void RefreshMaterialData()
        {
            if (m_meshRenderer.materials == null)
                return;
            if (m_meshRenderer.materials.Length == 0)
                return;

            foreach (KeyValuePair<string, float> v in m_MaterailData)
            {
                m_meshRenderer.materials[0].SetFloat(v.Key, v.Value);
            }
        }

        /// <summary>
        /// Parses "begin,duration,name:from-to[,ease]". Example: "0.5,2,_Value:0-1,linear" starts
        /// 0.5 s after the object's begin time, runs for 2 s and moves _Value from 0 to 1. Numbers
        /// use the invariant culture, so the decimal mark is a dot. With fewer than three fields it
        /// logs and adds nothing. The ease is linear when the fourth field is absent or empty.
        /// </summary>
        public void AddTweenDataFormTo(string tweenDataStr)
        {
            string[] dataSplits = tweenDataStr.Split(',');
            if (dataSplits.Length < 3)
            {
                LogSystem.Instance.Log("Erro!GroundMeshObject AddTweenDataFormTo falid!!!");
                return;
            }

            float beginTime = System.Convert.ToSingle(dataSplits[0], System.Globalization.CultureInfo.InvariantCulture);
            float duration = System.Convert.ToSingle(dataSplits[1], System.Globalization.CultureInfo.InvariantCulture);

            string[] dataSplitInfo = dataSplits[2].Split(':');
            string dataStr = dataSplitInfo[0];

            string[] valueInfoSplits = dataSplitInfo[1].Split('-');

            float fromValue = System.Convert.ToSingle(valueInfoSplits[0], System.Globalization.CultureInfo.InvariantCulture);
            float toValue = System.Convert.ToSingle(valueInfoSplits[1], System.Globalization.CultureInfo.InvariantCulture);

            GroundMeshObjectTweenStruct gmots = new GroundMeshObjectTweenStruct();


            gmots.m_BeginTime = beginTime;
            gmots.m_Duration = duration;
            gmots.m_dataStr = dataStr;
            gmots.m_FromValue = fromValue;
            gmots.m_ToValue = toValue;

            EEaseType easetype = EEaseType.linear;
            if (dataSplits.Length >= 4)
            {
                if (!string.IsNullOrEmpty(dataSplits[3]))
                {
                    // Enum.Parse is case-sensitive here and throws for a name that is not an
                    // EEaseType member.
                    easetype = (EEaseType)(System.Enum.Parse(typeof(EEaseType), dataSplits[3]));
                }
            }
            gmots.m_easeType = easetype;

            m_tweenDataList.Add(gmots);
        }

        /// <summary>
        /// Every tween is evaluated on every call, including finished ones, which keep writing
        /// their end value. Example: object begun at 10, tween begin 0.5, duration 2 and now 11.5
        /// give an elapsed time of 1 and a rate of 0.5. With linear ease the value is halfway from
        /// From to To.
        /// </summary>
        private void UpdateTweenData()
        {
            for (index = 0; index < m_tweenDataList.Count; index++)
            {
                tempGmots = m_tweenDataList[index];
                m_DataTweenPassTime = m_nowTime - GData.m_fBeginTime - tempGmots.m_BeginTime;

                if (m_DataTweenPassTime <= 0)
                {
                    continue;
                }

                if (tempGmots.m_Duration > 0)
                {
                    m_dataTweenPassRate = m_DataTweenPassTime / tempGmots.m_Duration;
                }
                else
                {
                    // A zero or negative duration jumps straight to the end value once the start
                    // time has passed.
                    m_dataTweenPassRate = 1f;
                }

                if (m_dataTweenPassRate > 1f) //接个easetype就会超了 钳制一下
                {
                    m_dataTweenPassRate = 1f;
                }
                m_dataTweenPassRate = EaseUtils.Instance.GetValue(0f, 1f, m_dataTweenPassRate, tempGmots.m_easeType);

                if (m_meshRenderer.materials == null)
                    continue;
                if (m_meshRenderer.materials.Length == 0)
                    continue;

                m_FromFloat = tempGmots.m_FromValue;
                m_ToFloat = tempGmots.m_ToValue;
                m_curFloat = Mathf.Lerp(m_FromFloat, m_ToFloat, m_dataTweenPassRate);
                m_meshRenderer.materials[0].SetFloat(tempGmots.m_dataStr, m_curFloat);
            }
        }

        /// <summary>
        /// A negative duration means the object lives until End is called from outside; its ground
        /// height and tweens are still updated here.
        /// </summary>
        public void Update()
        {
            m_nowTime = Time.time;
            // End fires once the elapsed time exceeds m_During. The return skips the rest of the
            // frame, because End has already removed the renderer through Release.
            if (GData.m_During >= 0 && m_nowTime - GData.m_fBeginTime > GData.m_During)
            {
                End();
                return;
            }

            UpdateGroundHeightOffset();
            UpdateTweenData();
        }

        public void End()
        {
            GroundMeshSystem.Instance.RemoveGroundMeshObject(this);
        }

        /// <summary>
        /// Unlike the halo, this grid is not centred. It starts at (offset.x, offset.z) in the
        /// parent's space, which faces m_forward, and extends width along local x and height along
        /// local z. offset.y is applied per vertex in ResetGroundHeightOffset.
        /// </summary>
        private void CreateObject()
        {
            m_RenderObject = GameObjectPool.Instance.GetGameObject(GroundMeshData.TYPE_STRING);
            m_RenderObject.SetActive(true);

            m_RenderObject.transform.position = GData.m_pos;
            m_RenderObject.transform.forward = GData.m_forward;

            m_MainBody = new GameObject();

            m_MainBody.transform.parent = m_RenderObject.transform;

            m_MainBody.transform.localEulerAngles = Vector3.zero;
            m_MainBody.transform.localPosition = new Vector3(GData.m_offSet.x, 0f, GData.m_offSet.z);

            m_meshFilter = m_MainBody.AddComponent<MeshFilter>();
            m_mesh = m_meshFilter.mesh;
            m_meshRenderer = m_MainBody.AddComponent<MeshRenderer>();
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

        private void UpdateGroundHeightOffset()
        {
            // Static objects sample the ground only on the first update after setup; non-static
            // ones sample every frame. Recover clears the flag, so a reused object samples again.
            if (GData.m_isStatic == true && m_IsUpdateGroundHeightOnce == true)
                return;

            ResetGroundHeightOffset();

            m_IsUpdateGroundHeightOnce = true; //如果不是静态的，意味着角色每一帧都会动，需要更新这里
        }

        /// <summary>
        /// Sets each vertex height to the ground under it minus the ground under GData.m_pos, plus
        /// offset.y, then uploads the mesh. Example: ground 0.2 higher at a vertex with offset.y
        /// 0.05 puts that vertex 0.25 above the parent.
        /// </summary>
        public void ResetGroundHeightOffset()
        {
            if (m_MainBody == null)
                return;

            if (m_vertices.Length == 0)
                return;
            Vector3 worldpos = m_MainBody.transform.localToWorldMatrix.MultiplyPoint(m_vertices[0]);

            float lineground = PhysicsUtil.GetGroundHeight(GData.m_pos);
            float groundheight;

            bool isportal = false;
            for(int i = 0;i<m_vertices.Length;i++)
            {
                worldpos = m_MainBody.transform.localToWorldMatrix.MultiplyPoint(m_vertices[i]);
                groundheight = PhysicsUtil.GetGroundHeight(worldpos,ref isportal);
                groundheight -= lineground;

                m_vertices[i].y = groundheight + GData.m_offSet.y;
            }

            SetMesh();
        }

        /// <summary>
        /// Uses the same layout as the halo grid: (segmentX+1)*(segmentY+1) vertices indexed j +
        /// i*(segmentX+1). The default 2 by 2 segments give 9 vertices. AddGroundMeshObject rejects
        /// zero segments, which keeps the step divisions here finite.
        /// </summary>
        private void CreateVertives()
        {
            int len = Mathf.FloorToInt((GData.m_segmentX + 1) * (GData.m_segmentY + 1));

            float stepSegXF = GData.m_width / GData.m_segmentX;
            float stepSegYF = GData.m_height / GData.m_segmentY;
            int verCount = 0;
            float y = 0;
            m_vertices = new Vector3[len];
            for (int i = 0; i <= GData.m_segmentY; i++)
            {
                for (int j = 0; j <= GData.m_segmentX; j++)
                {
                    //       /j
                    //      /
                    //    i/ 
                    m_vertices[verCount] = new Vector3(j * stepSegXF, y, i * stepSegYF);
                    verCount++;
                }
            }

        }

        private void CreateUV()
        {
            int len = Mathf.FloorToInt((GData.m_segmentX + 1) * (GData.m_segmentY + 1));
            m_uvs = new Vector2[len];
            float StepSegX = 1f / GData.m_segmentX;
            float StepSegY = 1f / GData.m_segmentY;
            uint uvCount = 0;
            for (int i = 0; i <= GData.m_segmentY; i++)
            {
                for (int j = 0; j <= GData.m_segmentX; j++)
                {
                    m_uvs[(int)uvCount] = new Vector2((float)j * StepSegX, i * StepSegY);
                    uvCount++;
                }
            }
        }

        /// <summary>
        /// Builds two triangles per cell from the corners self, self+1, oppsite and oppsite+1. With
        /// segmentX 2, cell i=0, j=0 has self 0 and oppsite 3, giving (0,4,1) and (0,3,4).
        /// </summary>
        private void CreateTriangles()
        {
            int len = Mathf.FloorToInt((GData.m_segmentX + 1) * (GData.m_segmentY + 1));
            m_triangles = new int[len * 6];
            uint triCount = 0;
            int segTemp;
            int self;
            int oppsite;
            for (int i = 0; i < GData.m_segmentY; i++)
            {
                for (int j = 0; j < GData.m_segmentX; j++)
                {
                    segTemp = Mathf.FloorToInt(GData.m_segmentX) + 1;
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

        /// <summary>
        /// Frees only the rendering parts. It lets the destroy hook clear the material, then
        /// destroys renderer materials other than m_mat, and then the renderer, mesh and body. The
        /// parent is detached and hidden but kept, because Destory still has to hand it back to
        /// GameObjectPool.
        /// </summary>
        public void Release()
        {
            if (GroundMeshData.DestoryMaterialRes != null)
                GroundMeshData.DestoryMaterialRes(this);   //清空材质

            if (m_meshRenderer != null)
            {
                foreach (Material instMat in m_meshRenderer.sharedMaterials)
                {
                    if (instMat != null && instMat != m_mat)
                        GameObject.DestroyImmediate(instMat);
                }
                m_meshRenderer.material = null;
                GameObject.DestroyImmediate(m_meshRenderer);
            }

            if (m_mesh != null)
            {
                GameObject.DestroyImmediate(m_mesh);
            }
            m_mesh = null;

            if (m_MainBody != null)
            {
                GameObject.DestroyImmediate(m_MainBody);
            }
            m_MainBody = null;

            if (m_RenderObject != null)
            {
                m_RenderObject.transform.parent = null;
                m_RenderObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hands the parent back to GameObjectPool along with bCanPool, which was set when the node
        /// was taken from GroundMeshObjectPool.
        /// </summary>
        public void Destory()
        {
            GameObjectPool.Instance.RecoverNode(m_RenderObject, GData.bCanPool, GroundMeshData.TYPE_STRING);
            m_RenderObject = null;
        }

        /// <summary>
        /// Clears per-use state before the object goes back into the pool.
        /// </summary>
        public void Recover()
        {
            m_tweenDataList.Clear();
            m_MaterailData.Clear();

            GData.ResetData();
            
            m_IsUpdateGroundHeightOnce = false;

            m_mat = null;
            m_mesh = null;
            m_vertices = null;
        }

        #endregion
    }
        
}
