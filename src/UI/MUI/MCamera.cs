/*
 * Exposes a Unity Camera's settings as virtual properties of a UI element, each reading or writing
 * the held camera directly with nothing cached. The camera comes from the serialized field or, if
 * that is empty, from the same GameObject in OnAwake. The int and string variants convert values
 * and then go through the typed properties, so an override of a typed property also covers them.
 */
using UnityEngine;
using UI.UGUI;
namespace UI.MUI
{
	/// <summary>
	/// Camera wrapper; every property except uCamera needs m_uCamera to be set.
	/// </summary>
	public class MCamera : MUIInterActiveBase
	{
		[SerializeField]
		protected Camera m_uCamera =null ;

		/// <summary>
		/// Sets only the type id; the camera itself is looked up later, in OnAwake.
		/// </summary>
		public MCamera()
		{
			m_uiType = (int)UiTypeEnmu.camera;
		}
		protected override void OnAwake() {
			base.OnAwake();
			// A camera assigned beforehand is kept; GetComponent is only a fallback and gives null
			// when the object has no Camera.
			if (m_uCamera==null) 
				m_uCamera =GetComponent<Camera>();
		}
		public virtual Camera uCamera {
			get{
				return m_uCamera;
			}
			// Swapping the camera copies no settings; later reads and writes go to the new camera.
			set{
				m_uCamera =value;
			}
		}


		public virtual CameraClearFlags clearFlags {
			get{ 
			return m_uCamera.clearFlags; 
			}
			set{
			  m_uCamera.clearFlags=value;
			}
		}
		/// <summary>
		/// Numeric forms cast straight to the enum with no range check, for setting from config or
		/// script.
		/// </summary>
		public virtual int clearFlagsNum {
		get{ 
				return (int)clearFlags; 
			}
			set{
				clearFlags=(CameraClearFlags)value;
			}
		}
		public virtual Color backgroundRGB {
			get{ 
			return m_uCamera.backgroundColor; 
			}
			set{
				// Sets only the colour; the background alpha is kept, and backgroundAlpha sets it
				// alone.
				m_uCamera.backgroundColor =new Color(value.r,value.g,value.b ,m_uCamera.backgroundColor.a);
			}
		}
		public virtual float backgroundAlpha {
			get{ 
			return m_uCamera.backgroundColor.a; 
			}
			// Keeps r, g and b, e.g. background (0.1,0.2,0.3,1) with alpha 0.5 becomes
			// (0.1,0.2,0.3,0.5).
			set{
				m_uCamera.backgroundColor =new Color(m_uCamera.backgroundColor.r,m_uCamera.backgroundColor.g,m_uCamera.backgroundColor.b ,value);
			}
		}
		public virtual int cullingMask {
			get{ 
			return m_uCamera.cullingMask; 
			}
			set{
			  m_uCamera.cullingMask=value;
			}
		}
		public virtual float fieldOfView {
			get{ 
			return m_uCamera.fieldOfView; 
			}
			set{
			  m_uCamera.fieldOfView=value;
			}
		}
		public virtual float nearClipPlane {
			get{ 
			return m_uCamera.nearClipPlane; 
			}
			set{
			  m_uCamera.nearClipPlane=value;
			}
		}
		public virtual float farClipPlane {
			get{ 
			return m_uCamera.farClipPlane; 
			}
			set{
			  m_uCamera.farClipPlane=value;
			}
		}
		public virtual float depth {
			get{ 
			return m_uCamera.depth; 
			}
			set{
			  m_uCamera.depth=value;
			}
		}
		public virtual RenderingPath renderingPath {
			get{ 
			return m_uCamera.renderingPath; 
			}
			set{
			  m_uCamera.renderingPath=value;
			}
		}
		
		/// <summary>
		/// Like clearFlagsNum, the int is cast to RenderingPath unchecked.
		/// </summary>
		public virtual int renderingPathNum {
			get{ 
			return (int)renderingPath; 
			}
			set{
				renderingPath=(RenderingPath)value;
			}
		}
		public virtual RenderTexture targetTexture {
			get{ 
			return m_uCamera.targetTexture; 
			}
			set{
			  m_uCamera.targetTexture=value;
			}
		}
		public virtual bool useOcclusionCulling {
			get{ 
			return m_uCamera.useOcclusionCulling; 
			}
			set{
			  m_uCamera.useOcclusionCulling=value;
			}
		}
		/// <summary>
		/// Text goes through ConvertStrToBool, so accepted spellings are whatever that helper
		/// takes.
		/// </summary>
		public virtual string useOcclusionCullingStr {
			get{ 
			return ConvertBoolToStr(useOcclusionCulling); 
			}
			set{
			  useOcclusionCulling=ConvertStrToBool(value);
			}
		}
		/// <summary>
		/// Backed by the camera's allowHDR flag.
		/// </summary>
		public virtual bool hdr {
			get{ 
			return m_uCamera.allowHDR; 
			}
			set{
			  m_uCamera.allowHDR=value;
			}
		}
		public virtual string hdrStr {
			get{ 
			return ConvertBoolToStr(hdr); 
			}
			set{
			  hdr=ConvertStrToBool(value);
			}
		}
		public virtual int targetDisplay {
			get{ 
			return m_uCamera.targetDisplay; 
			}
			set{
			 m_uCamera.targetDisplay=value;
			}
		}

	}
}
