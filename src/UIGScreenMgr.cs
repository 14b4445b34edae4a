/*
 * Builds the persistent UI scene objects and keeps UI scaling in step with the screen. Init
 * creates an EventSystem, the UI camera, the main ScreenSpaceCamera canvas, a layer container
 * under it and the float/head-info canvas, in that order. It then registers OnScreeResize and runs
 * it once. A resize recomputes the canvas match mode and the shared scale, reapplies device
 * margins and broadcasts UiScreenSizeChange. The conversion methods divide pixel values by that
 * scale.
 */
using System;
using UI.MUI;
using UI.UICtrl;
using UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Logic;

public class UIGScreenMgr : UIScreenMgr
{
    protected string[] m_uiCameraCullingMask;//ui相机绘制的层

    public CanvasScaler canvasScaler;
	public MCanvas uiSceneRoot;	//浮动展示跟头顶信息的根节点
	public string uiRootLayerName = "UI";
	public string uiSceneLayerName = "UIScene";

	public string unVisibleLayerName = "UIHide";  //不可见层

	/// <summary>
	/// Reference size with a 16:9 ratio, used by CalcCanvasScale; CreateCanvas hardcodes the same
	/// 1600x900 reference resolution.
	/// </summary>
	public float standard_width = 1600;
	public float standard_height = 900;


	public UIGScreenMgr()
	{
		// Computed once from the field's initial value; later changes to unVisibleLayerName don't
		// update unVisibleLayer.
		unVisibleLayer = LayerMask.NameToLayer(unVisibleLayerName);
        CheckScreenSize();
	}
	public override void Init()
	{
        base.Init();
        
        TryCreateEvtSys();
		//创建场景相关的UI根节点
        TryCreateCamera();
        // The camera must exist first, since CreateCanvas sets worldCamera only when mCamera is
        // already set.
        TryCreateCanvas();
		//创建主UI管理容器
        TryCreateUILayerCon();
		//创建特殊表现的UI根节点
		TryCreateFloatAndHeadInfoCanvas();
        // Calling it once with 0,0 applies scale and margins right away; OnScreeResize never reads
        // w or h.
        funOnScreenResize = OnScreeResize;
        OnScreeResize(0, 0);
	}

    public virtual void TryCreateEvtSys()
    {
        // An existing EventSystem is reused; a new one survives scene loads and gets a
        // StandaloneInputModule so pointer input reaches the UI.
        EventSystem evtSys = UnityEngine.Object.FindObjectOfType<EventSystem>();
        if (evtSys == null)
        {
            GameObject eventSystemObj = new GameObject("EventSystem");

            UnityEngine.Object.DontDestroyOnLoad(eventSystemObj);

            evtSys = eventSystemObj.AddComponent<EventSystem>();

            eventSystemObj.AddComponent<StandaloneInputModule>();
        }
    }

    public virtual Camera uiCamera
    {
        get{return mCamera == null ? null : mCamera.uCamera;}
    }

    public virtual void TryCreateCamera()
    {
        if (mCamera == null)
        {
            SetMCamare(CreateCamera(uiRootLayerName));
        }
    }

    //会全局出现的物体要写DontDestroyOnLoad
    public virtual MCamera CreateCamera(string layer)
	{
        // Built on first use, so the camera draws both the uiRootLayerName and uiSceneLayerName
        // layers.
        if (m_uiCameraCullingMask == null)
        {
            m_uiCameraCullingMask = new string[] { uiRootLayerName, uiSceneLayerName };
        }

		GameObject cameraObj = new GameObject("UICamera");
		UnityEngine.Object.DontDestroyOnLoad(cameraObj);  //DontDestroyOnLoad执行完之后，就会将当前的物体归入到DontDestoryOnLoad中，当切换场景的时候就不会被销毁。
		
		cameraObj.layer = LayerMask.NameToLayer(layer);

		cameraObj.transform.localPosition = new Vector3(1000, 1000, 1000);
		
		Camera camera = cameraObj.AddComponent<Camera>();
		// Clearing only depth keeps what earlier cameras drew and overlays the UI; depth 2 renders
		// after cameras with lower depth.
		camera.clearFlags = CameraClearFlags.Depth;//相机清除的场景，像素点深度
		camera.depth = 2;	//相机渲染顺序
		camera.cullingMask = LayerMask.GetMask(m_uiCameraCullingMask);  //ui相机绘制的层(GetMask将数组转为int)
		camera.orthographic = true;//使用正交投影
		MCamera uICamera = cameraObj.AddComponent<MCamera>();

		return uICamera;
	}

    public virtual void TryCreateCanvas()
    {
        if (uiRootMUI == null)
        {
            uiRootMUI = CreateCanvas(uiRootLayerName, 100);
        }
    }

    //会全局出现的物体要写DontDestroyOnLoad
    public virtual MCanvas CreateCanvas(string layer, int sortOrder)
	{
		GameObject uiNodeObj = new GameObject("UINodeRoot");
		UnityEngine.Object.DontDestroyOnLoad(uiNodeObj);
		//全屏UI根节点
		uiNodeObj.layer = LayerMask.NameToLayer(layer);
		
		Canvas canvas = uiNodeObj.AddComponent<Canvas>();
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.sortingOrder = sortOrder;
        if (mCamera != null)
        {
            canvas.worldCamera = mCamera.uCamera;
        }

        // Kept on the manager because CalcCanvasScale later sets its matchWidthOrHeight; another
        // CreateCanvas call would replace it.
        canvasScaler = uiNodeObj.AddComponent<CanvasScaler>();
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(1600, 900);

		uiNodeObj.AddComponent<UIRaycaster>();
		MCanvas uiRoot = uiNodeObj.AddComponent<MCanvas>();

		uiRoot.anchorMin = Vector2.zero;
		uiRoot.anchorMax = Vector2.one;
		uiRoot.anchoredPosition = Vector2.zero;
		uiRoot.size = Vector2.zero;//sizeDelta，大小由UI根据锚点的坐标进行自动计算

		return uiRoot;
	}

    public virtual void TryCreateUILayerCon()
    {
        if (mainUICon == null)
        {
            // Parented to uiRootMUI, so TryCreateCanvas must run first; with a null parent the
            // container stays at the scene root.
            mainUICon = CreateUILayerCon(uiRootMUI);
        }
    }

    public virtual MCon CreateUILayerCon(MUIBase parent)
    {
        GameObject uiLayerConObj = new GameObject("UILayerCon");
        if (parent != null)
        {
            uiLayerConObj.transform.SetParent(parent.transform);
        }
        uiLayerConObj.AddComponent<RectTransform>();

        MCon mainCon = uiLayerConObj.AddComponent<MCon>();
        mainCon.anchorMin = Vector2.zero;
        mainCon.anchorMax = Vector2.one;
        mainCon.localPositionZ = 0;
        mainCon.localRotation = Quaternion.identity;
        mainCon.scale = Vector3.one;
        return mainCon;
    }

    /// <summary>
    /// 浮动展示跟头顶信息的全屏UI根节点
    /// </summary>
    public virtual void TryCreateFloatAndHeadInfoCanvas()
    {
        if (uiSceneRoot == null)
        {
            uiSceneRoot = CreateFloatAndHeadInfoCanvas();
        }
    }

    public virtual MCanvas CreateFloatAndHeadInfoCanvas()
    {
        GameObject uiNodeObj = new GameObject("UIFloatAndHeadInfoRoot");
        // Uses uiRootMUI directly, so the main canvas must exist before this runs.
        uiNodeObj.transform.SetParent(uiRootMUI.transform);
        //全屏UI根节点
        uiNodeObj.layer = LayerMask.NameToLayer(uiRootLayerName);

        Canvas canvas = uiNodeObj.AddComponent<Canvas>();

        MCanvas uiRoot = uiNodeObj.AddComponent<MCanvas>();

        uiRoot.anchorMin = Vector2.zero;
        uiRoot.anchorMax = Vector2.one;
        uiRoot.localPositionZ = 0;
        uiRoot.localRotation = Quaternion.identity;
        uiRoot.scale = Vector3.one;
        // Full anchors with zero offsets make this nested canvas cover the whole main canvas.
        uiRoot.offsetMax = Vector2.zero;
        uiRoot.offsetMin = Vector2.zero;

        return uiRoot;
    }

    /// <summary>
    /// Static, so all instances share the last computed scale.
    /// </summary>
    protected static float m_curScreenScale = 1;//当前UI缩放比例

    public virtual float screenScale
    {
        get{return m_curScreenScale;}
    }

    /// <summary>
    /// 屏幕大小更改
    /// </summary>
    public virtual void OnScreeResize(int w, int h)
    {
        CalcCanvasScale();

        //判断并调整特殊机型的适配
        RefreshMainUIRect();
        
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.UiScreenSizeChange, null);
    }

    /// <summary>
    /// 计算UI缩放标志
    /// </summary>
    /// <returns></returns>
    public virtual void CalcCanvasScale()
    {
        // Does nothing until the canvas and scaler exist, which keeps the previous scale.
        if (uiRootMUI == null || canvasScaler == null)
        {
            return;
        }
        float scaleFlag = 0;//缩放标志
        float standardWideHigh = standard_width / standard_height;//标准宽高比
        float curWideHigh = (float)screenWidth / (float)screenHeight;//当前屏幕宽高比
        // Example: at 1280x1024 the ratio 1.25 is below 1.777, scaleFlag is about 1.42, width is
        // matched and the scale is 1280/1600 = 0.8. At 2560x1080 the ratio is about 2.37,
        // scaleFlag stays 0, height is matched and the scale is 1080/900 = 1.2.
        if (curWideHigh < standardWideHigh)
        {
            scaleFlag = standardWideHigh / curWideHigh;
        }
        if (scaleFlag == 0)
        {
            canvasScaler.matchWidthOrHeight = 1;
            m_curScreenScale = screenHeight / standard_height;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
            //按照宽高比计算后大小始终不变
            m_curScreenScale = screenWidth/standard_width;
        }
    }


    /// <summary>
    /// 刷新主UI矩形
    /// </summary>
    public virtual void RefreshMainUIRect()
    {
        // The device model name is the key into the deviceCfgs entries; unknown devices get zero
        // margins before RefreshFsUiSize runs.
        string deviceFlag = Platform.MobileCommunicator.Instance.GetDeviceModelName();
        uiMargrinLTRB = GIU.cfgMgr.GetDeviceUiMargrinLTRB(deviceFlag);
        string msg = string.Format("ui适配,设备名:{0},边界:{1}", deviceFlag, uiMargrinLTRB.ToString());
        LogSystem.Instance.Log(msg);
        RefreshFsUiSize();
    }

    /// <summary>
    /// 将世界坐标点转换成屏幕点,屏幕点是适配过的屏幕点
    /// </summary>
    /// <param name="worldPoint"></param>
    /// <returns></returns>
    public virtual Vector2 WorldToScreenPoint(Vector3 worldPoint)
    {
        worldPoint = Camera.main.WorldToScreenPoint(worldPoint);
        // Turns pixels into reference units; for example, x 640 at scale 0.8 becomes 800.
        return new Vector2(worldPoint.x / m_curScreenScale, worldPoint.y / m_curScreenScale);
    }

	public virtual Vector2 GetScreenPos(Vector3 pos)
	{
		if (uiRootMUI != null && uiRootMUI.uCanvas != null)
		{
			// Projects with the main canvas camera rather than Camera.main, and returns zero
			// before that canvas exists.
			return RectTransformUtility.WorldToScreenPoint(uiRootMUI.uCanvas.worldCamera, pos);
		}
		return Vector2.zero;
	}

    /// <summary>
    /// 获取屏幕点在ui中的位置(以ui的artMin为零点)
    /// </summary>
    /// <param name="screenPoint"></param>
    /// <param name="ui">目标ui，为空默认主UI</param>
    /// <returns></returns>
    public override Vector2 ScreenPointToUIPos(Vector2 screenPoint, MUIBase ui = null)
    {
        if (ui == null)
        {
            ui = uiRootMUI;
        }
        return base.ScreenPointToUIPos(screenPoint, ui);
    }

    /// <summary>
    /// 获取鼠标所在的全屏UI坐标(以ui的artMin为零点)
    /// </summary>
    /// <param name="ui">目标ui，为空默认主UI</param>
    /// <returns></returns>
    public virtual Vector2 GetMouseUIPos(MUIBase ui = null)
    {
        return ScreenPointToUIPos(Input.mousePosition, ui);
    }

    /// <summary>
    /// 将世界坐标转换为全屏UI坐标，全屏UI坐标由屏幕中心为零点
    /// </summary>
    /// <param name="worldPoint">世界点</param>
    /// <param name="ui">目标ui，为空默认主UI</param>
    /// <param name="camera">坐标所在的摄像机,空默认主camaera</param>
    /// <returns></returns>
    public virtual Vector2 CalcScenePointToUIPos(Vector3 worldPoint, MUIBase ui = null, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        return ScreenPointToUIPos(camera.WorldToScreenPoint(worldPoint), ui);
    }

    /// <summary>
    /// 计算世界坐标对应的全屏坐标
    /// </summary>
    /// <param name="worldPoint">世界坐标</param>
    /// <param name="ui">目标ui，为空默认主UI</param>
    /// <param name="camera">坐标所在的摄像机,空默认主camaera</param>
    /// <returns></returns>
    public virtual Vector2 CalcFullScreenUIPos(Vector3 worldPoint, MUIBase ui = null, Camera camera = null)
    {
        if (ui == null)
        {
            ui = uiRootMUI;
        }
        if (camera == null)
        {
            camera = Camera.main;
        }
        worldPoint = camera.WorldToScreenPoint(worldPoint);
        // Example: rectMinX -800 with screen x 640 at scale 0.8 gives -800 + 800 = 0.
        return new Vector2(ui.rectMinX + worldPoint.x / m_curScreenScale, ui.rectMinY + worldPoint.y / m_curScreenScale);
    }
}
