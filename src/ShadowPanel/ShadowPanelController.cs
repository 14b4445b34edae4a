/*
 * Drives a shadow mesh that lies on the ground, follows the local player and passes nearby
 * creature positions to its material each frame. Init registers LateUpdate, which works as a small
 * state machine. While inactive it removes the mesh; when active without a mesh it creates one
 * from the settings last given to SetData; once the mesh exists it updates intensity, recentres
 * the mesh and uploads the point array. Player and creature positions arrive only through the two
 * static callbacks, which the host must assign.
 */
using UnityEngine;

/// <summary>
/// 更新阴影record
/// </summary>
namespace ShadowPanel
{
    public class ShadowPanelController
    {
        public delegate Vector3 GetLocalPlayerPos();   //获取角色位置的回调
        public delegate void GetSceneCreaturesPos(ref Vector4[] list,ref int curCount,int maxCount, bool need3Sphere);  //获取场景中除了角色本身在外的creature boundingbox位置的回调
        public static GetSceneCreaturesPos m_GetSceneCreaturesPos;
		public static GetLocalPlayerPos m_GetLocalPlayerPos;
         
        private static ShadowPanelController s_Instance = null;
        public static ShadowPanelController Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new ShadowPanelController();
                return s_Instance;
            }
        }
        public const string s_ShadowProjector = "ShadowPanel";
        /// <summary>
        /// 地表mesh
        /// </summary>
		private GroundMesh.GroundMeshObject m_Gmo;
        /// <summary>
        /// 地表材质
        /// </summary>
        private string m_matRes;
        /// <summary>
        /// 当前位置
        /// </summary>
        private Vector3 m_TempPos;

        private Material m_ShadowPanelMaterial;
		
        public GroundMesh.GroundMeshObject Gmo {
            get { return m_Gmo; }
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        private bool m_IsActive = false;

        /// <summary>
        /// 范围
        /// </summary>
        private float m_width = 10f;
        /// <summary>
        /// 偏移
        /// </summary>
        private Vector3 m_offset = new Vector3(0f, 0.1f, 0f);

        /// <summary>
        /// 顶点进度
        /// </summary>
        private uint m_segment = 2;

        /// <summary>
        /// 最大个数
        /// </summary>
        private int m_MaxCount = 50;
        /// <summary>
        /// 影响强度
        /// </summary>
        private float m_Intensity = 0.5f;

        /// <summary>
        /// 上一次刷新时间
        /// </summary>
        private float m_LastRefreshTime = 0f;

        /// <summary>
        /// 刷新间隔
        /// </summary>
        private float m_RefreshTime = 0f;

        /// <summary>
        /// 刷新距离
        /// </summary>
        private float m_RefreshDis = 5f;

        /// <summary>
        /// 是否需要拉伸球体
        /// </summary>
        private bool m_Need3Sphere = false;

        /// <summary>
        /// Passed by reference to the creature callback, which fills up to m_MaxCount entries and
        /// may replace the array.
        /// </summary>
        private Vector4[] m_PosList = new Vector4[100];

        /// <summary>
        /// Intensity last written to the material; it is compared with m_Intensity so the property
        /// is set only when the value changes.
        /// </summary>
        private float m_curI = 0f;

        /// <summary>
        /// Number of valid entries in m_PosList, as reported by the callback.
        /// </summary>
        private int m_curCount = 0;

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool IsActive {
            get { return m_IsActive; }
            set {
                if (m_IsActive == value)
                    return;
                m_IsActive = value;
                // The render object is toggled at once, while removing the mesh waits for the next
                // LateUpdate.
                if (Gmo != null) {
                    Gmo.RenderObject.SetActive(m_IsActive);
                }
                if(!m_IsActive)
                {
                    // Clearing the cached intensity makes the next mesh's new material receive the
                    // value again, unless the intensity is zero.
                    m_curI = 0f;
                }
            }
        }

        /// <summary>
        /// 影响强度
        /// </summary>
        public float Intensity
        {
            get { return m_Intensity; }
            set { m_Intensity = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Without this call LateUpdate never runs, and IsActive does no more than toggle an
            // existing mesh.
            LogicBaseGlobal.RegisterLateUpdate(this.LateUpdate, "ShadowPanelController");
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="matRes">材质</param>
        /// <param name="width">宽度</param>
        /// <param name="offset">偏移</param>
        /// <param name="radius">半径</param>
        /// <param name="segment">进度</param>
        /// <param name="refreshTime">影响范围刷新时间</param>
        /// <param name="refreshDis">影响范围刷新距离</param>
        /// <param name="maxCount">最大个数</param>
        /// <param name="need3Sphere">是否需要拉伸球体</param>
        public void SetData(string matRes, float width, Vector3 offset, float radius, uint segment = 2, float refreshTime = 2f, float refreshDis = 5f, int maxCount = 50,bool need3Sphere = false)
        {
            // Material, width, offset and segment count are read only when the mesh is created, so
            // changes take effect after the panel is switched off and on again.
            m_matRes = matRes;
			m_width = width;
			m_offset = offset;
			m_segment = segment;
            m_matRes = matRes;
            m_MaxCount = maxCount;
            m_RefreshTime = refreshTime;
            m_RefreshDis = refreshDis;
            m_Need3Sphere = need3Sphere;
		}

		private void LateUpdate()
		{
            if (!m_IsActive)
            {
                //关闭阴影
                if(m_Gmo != null)
                {
                    // Removing the mesh and dropping the cached material means the next activation
                    // builds both anew.
                    GroundMesh.GroundMeshSystem.Instance.RemoveGroundMeshObject(m_Gmo);
                }
                m_Gmo = null;
                m_ShadowPanelMaterial = null;
            }
            else if(m_Gmo == null)
            {
                //创建地面阴影
                m_Gmo = GroundMesh.GroundMeshSystem.Instance.AddGroundMeshObject(m_matRes,float.MaxValue,Vector3.zero,Vector3.zero,m_width,m_width,m_offset,m_segment,m_segment,true);
                m_Gmo.RenderObject.name = s_ShadowProjector;
                MonoBehaviour.DontDestroyOnLoad(m_Gmo.RenderObject);
            }
            else
            {
                // Waits until the mesh's material exists before writing any property.
                if (m_Gmo.Mat == null)
                    return;
                if (m_ShadowPanelMaterial == null)
                {
                    Renderer r = m_Gmo.MainBody.GetComponent<Renderer>();
                    m_ShadowPanelMaterial = r.material;
                }
                if (m_curI != m_Intensity)
                {
                    m_curI = m_Intensity;
                    m_ShadowPanelMaterial.SetFloat("_Intensity", m_curI);
                }

                if (m_GetLocalPlayerPos != null)
                {
                    // Without a player callback, the last known position is reused.
                    m_TempPos = m_GetLocalPlayerPos();
                }
                // Recentres when more than m_RefreshTime seconds have passed or the player is more
                // than m_RefreshDis from the mesh; with refreshTime 2 and refreshDis 5, a player 6
                // units away triggers it at once, and one standing still triggers it every 2
                // seconds.
                if (Time.time - m_LastRefreshTime > m_RefreshTime || Vector3.Distance(m_TempPos, m_Gmo.Pos) > m_RefreshDis)
                {
                    m_LastRefreshTime = Time.time;
                    m_Gmo.Pos = m_TempPos;
                    m_Gmo.ResetGroundHeightOffset();
                }

                if (m_GetSceneCreaturesPos != null)
                {
                    m_GetSceneCreaturesPos(ref m_PosList, ref m_curCount, m_MaxCount,m_Need3Sphere);
                    // _Points_Num tells the shader how many leading entries of _Points are valid.
                    if (m_PosList != null && m_PosList.Length != 0)
                    {
                        m_ShadowPanelMaterial.SetInt("_Points_Num", m_curCount);
                        m_ShadowPanelMaterial.SetVectorArray("_Points", m_PosList);
                    }
                }
            }
		}
	}
}
