/*
 * Casts a projected shadow of scene creatures. A camera on a single "ShadowProjector" object
 * renders them with a replacement shader into a 512x512 texture, and a Projector on the same
 * object throws that texture onto the scene through the material set in projectMaterial. init
 * builds everything once and registers LateUpdate, which each frame fits the orthographic camera
 * around the bounds from m_getSceneCreatureBounds and copies its frustum to the projector, so both
 * cover the same volume. SetData rotates the object to set the light direction and pushes the fade
 * values to the material.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ShadowProjector
{
    public class ShadowProjectorController
    {
		private Camera m_lightCamera = null;
		private bool m_IsInit = false;
		private bool m_isActive = false;
		public delegate Bounds GetSceneCreatureBounds();  //获取角色boundingbox回调
		public static GetSceneCreatureBounds m_getSceneCreatureBounds;  //获取场景creature boundingbox回调
		
		private static ShadowProjectorController s_Instance = null;
		public static ShadowProjectorController Instance
		{
			get
			{
				if (s_Instance == null)
					s_Instance = new ShadowProjectorController();
				return s_Instance;
			}
		}

		public const string s_ShadowProjector = "ShadowProjector";
		private GameObject m_go;
		private Projector m_projector;
		private RenderTexture m_shadowTex;
		private LayerMask m_lightCameraCullingMask;		// 相机渲染剔除的mask
		private LayerMask m_projectorIgnoreLayers;		// 贴图忽略的mask
		private List<Vector4> m_vList = new List<Vector4>();
        private Vector3 m_Angles;		// 阴影方向
		private float m_shadowfactor;	// 阴影衰减
		private float m_bulerWidth;		// 边缘淡化宽度
		private Material m_projectMaterial;

		public GameObject go
		{
			get { return m_go; }
		}

		public Projector projector
		{
			get { return m_projector; }
		}

		public Camera lightCamera
		{
			get { return m_lightCamera; }
		}

		public void init(LayerMask cameraCullingMask, LayerMask projectorIgnoreLayers)
		{
			// Later calls are ignored, including the masks they pass.
			if (m_IsInit)
				return;
			m_IsInit = true;
            
			// Reuses an object that already has this name, along with its components, instead of
			// adding duplicates.
			m_go = GameObject.Find(s_ShadowProjector);
			if (m_go == null)
			{
				m_go = new GameObject(s_ShadowProjector);
				GameObject.DontDestroyOnLoad(m_go);
			}

			m_projector = m_go.GetComponent<Projector>();
			if (m_projector == null)
			{
				m_projector = m_go.AddComponent<Projector>();
			}
            
			m_projector.orthographic = true;
			m_projector.nearClipPlane = 0.01f;
			m_projector.aspectRatio = 1;
			// A material assigned before init is applied here.
			if (m_projectMaterial != null)
			{
				m_projector.material = m_projectMaterial;
			}

            //初始化一个相机用于产生影子
			m_lightCamera = m_go.GetComponent<Camera>();
			if (m_lightCamera == null)
			{
				m_lightCamera = m_go.AddComponent<Camera>();
			}
			m_lightCameraCullingMask = cameraCullingMask;
			m_lightCamera.orthographic = true;
			m_lightCamera.aspect = 1;
			m_lightCamera.nearClipPlane = 0.01f;
			m_lightCamera.cullingMask = m_lightCameraCullingMask;
			m_lightCamera.clearFlags = CameraClearFlags.SolidColor; // 背景色设置为黑色透明；
			m_lightCamera.backgroundColor = new Color(0f, 0f, 0f, 0f);
			m_lightCamera.allowHDR = false;
			m_lightCamera.allowMSAA = false;
			m_lightCamera.useOcclusionCulling = false;
			// When the shader is not found, objects render into the texture with their own
			// shaders.
			Shader shadowshader = Shader.Find("my shader/ShadowReplace");
			if(shadowshader != null)
				m_lightCamera.SetReplacementShader(shadowshader, "RenderType");
            
			m_shadowTex = new RenderTexture(512, 512, 0, RenderTextureFormat.ARGB32);
			m_shadowTex.filterMode = FilterMode.Bilinear;
			m_shadowTex.antiAliasing = 4;
			m_lightCamera.targetTexture = m_shadowTex;

            //ignorelayers设置要忽略的层，如果是角色渲染shader上没有光照立方体贴图的话，那还需要加上Character层。
			m_projectorIgnoreLayers = projectorIgnoreLayers;
			m_projector.ignoreLayers = m_projectorIgnoreLayers;
			if (m_projectMaterial)
			{
				m_projector.material = m_projectMaterial;
				m_projector.material.SetTexture("_ShadowTex", m_shadowTex);
				m_projector.material.SetFloat("_shadowfactor", m_shadowfactor);
				m_projector.material.SetFloat("_bulerWidth", m_bulerWidth);
			}
			
			// The object starts inactive unless IsActive was set to true earlier.
			m_go.SetActive(m_isActive);

			LogicBaseGlobal.RegisterLateUpdate(this.LateUpdate, "ShadowProjectorController");
		}

		public Material projectMaterial
		{
			set
			{
				// Setting the material after init also binds the shadow texture and the current
				// fade values; before init the material is only stored.
				m_projectMaterial = value;
				if (m_projector != null)
				{
					m_projector.material = m_projectMaterial;
					m_projector.material.SetTexture("_ShadowTex", m_shadowTex);
					m_projector.material.SetFloat("_shadowfactor", m_shadowfactor);
					m_projector.material.SetFloat("_bulerWidth", m_bulerWidth);
				}
			}
		}

        public void SetData(Vector3 angles,float shadowfactor,float bulerWidth)
        {
            // These values reach the object and material only if they already exist; init applies
            // the fade values later but not the angles, so SetData must run after init for the
            // rotation to take effect.
            m_Angles = angles;
			m_shadowfactor = shadowfactor;
			m_bulerWidth = bulerWidth;
			if (m_go)
			{
				m_go.transform.eulerAngles = m_Angles;
			}
			if (m_projector != null)
			{
				if (m_projector.material != null)
				{
					m_projector.material.SetFloat("_shadowfactor", m_shadowfactor);
					m_projector.material.SetFloat("_bulerWidth", m_bulerWidth);
				}
			}
		}

		public bool IsActive
		{
			get { return m_isActive; }
			set
			{
				if (m_isActive == value)
					return;
				m_isActive = value;
				if (m_go != null)
				{
					// Deactivating the object stops both the camera's rendering and the
					// projection.
					m_go.SetActive(m_isActive);
				}
			}
		}

		private void LateUpdate()
		{
			// Nothing is fitted until init has run and IsActive is true; without the bounds
			// callback, the camera keeps its last frustum.
			if (!m_IsInit || !m_isActive)
				return;
			if (m_go == null)
				return;
			if (ShadowProjectorController.m_getSceneCreatureBounds != null)
            {
                Bounds b = ShadowProjectorController.m_getSceneCreatureBounds();
				RefreshLightCamera(b);
				// Copying the fitted camera's frustum keeps the projected texture aligned with
				// what the camera captured.
				m_projector.aspectRatio = m_lightCamera.aspect;
				m_projector.orthographicSize = m_lightCamera.orthographicSize;
				m_projector.nearClipPlane = m_lightCamera.nearClipPlane;
				m_projector.farClipPlane = m_lightCamera.farClipPlane;
			}
		}

		private void RefreshLightCamera(Bounds b)
		{
			if (m_go == null)
				return;
            
			//bounding 的中心点作为相机中心点，朝灯光方向摆正投影相机，
			//首先遍历世界space下的包围盒8个点，然后逐个转化为灯光摄像机local空间中的坐标，
			//统计8个坐标点xyz方向绝对值的max和min，然后构建相机的投影。
			m_go.transform.position = b.center;
			// Because the object sits at the box centre, the corners transformed below lie
			// symmetrically about the camera axis, so the largest absolute x and y cover both
			// sides.
			Matrix4x4 werldToLocal = lightCamera.transform.worldToLocalMatrix;
			Vector3 v0 = werldToLocal.MultiplyPoint(new Vector3(b.max.x, b.max.y, b.max.z));
			Vector3 v1 = werldToLocal.MultiplyPoint(new Vector3(b.max.x, b.min.y, b.max.z));
			Vector3 v2 = werldToLocal.MultiplyPoint(new Vector3(b.max.x, b.max.y, b.min.z));
			Vector3 v3 = werldToLocal.MultiplyPoint(new Vector3(b.min.x, b.max.y, b.max.z));
			Vector3 v4 = werldToLocal.MultiplyPoint(new Vector3(b.min.x, b.min.y, b.min.z));
			Vector3 v5 = werldToLocal.MultiplyPoint(new Vector3(b.min.x, b.max.y, b.min.z));
			Vector3 v6 = werldToLocal.MultiplyPoint(new Vector3(b.min.x, b.min.y, b.max.z));
			Vector3 v7 = werldToLocal.MultiplyPoint(new Vector3(b.max.x, b.min.y, b.min.z));

			m_vList.Clear();
			m_vList.Add(v0);
			m_vList.Add(v1);
			m_vList.Add(v2);
			m_vList.Add(v3);
			m_vList.Add(v4);
			m_vList.Add(v5);
			m_vList.Add(v6);
			m_vList.Add(v7);
			// No negative z can exceed the starting maximum of 0, so every negative z reaches the
			// minimum check, and a negative absAllMinZ is the corner farthest behind the camera.
			float absAllMaxX = 0;
			float absAllMaxY = 0;
			float absAllMaxZ = 0;
			float absAllMinZ = float.MaxValue;
			for (int i = 0; i < m_vList.Count; i++)
			{
                Vector4 v = m_vList[i];
				//AABB的8个顶点转换到摄像机视野空间下，xyz求得绝对值，并统计xy最大值，z（只取绝对值最大）的最大值和最小值（可能会有负值）。
                if (Mathf.Abs(v.x) > absAllMaxX)
					absAllMaxX = Mathf.Abs(v.x);
                if (Mathf.Abs(v.y) > absAllMaxY)
					absAllMaxY = Mathf.Abs(v.y);
                if (v.z > absAllMaxZ)
					absAllMaxZ = v.z;
                else if (v.z < absAllMinZ)
					absAllMinZ = v.z;
			}
			// Corners spanning local z from -3 to 3 move the object 3 units back along its forward
			// axis, since forward is multiplied by a negative number, and absAllMaxZ becomes 3 -
			// (-3) = 6, so the near plane at 0 and the far plane at 6 enclose the box.
			if (absAllMinZ < 0)
			{
				// 为了防止相机裁剪面把他自己裁剪掉，所以相机要往前移动
				m_go.transform.position += m_go.transform.forward.normalized * absAllMinZ;
				absAllMaxZ -= absAllMinZ;
			}

			lightCamera.orthographic = true;
			// Orthographic size is half the view height, so with absAllMaxX 2 and absAllMaxY 1 the
			// view spans 4 by 2 units with aspect 2.
			lightCamera.aspect = absAllMaxX / absAllMaxY;
			lightCamera.orthographicSize = absAllMaxY;
			lightCamera.nearClipPlane = 0;
			lightCamera.farClipPlane = Mathf.Abs(absAllMaxZ);
		}
	}
}
