/*
 * Tracks screen size in static fields that all instances share. When CheckScreenSize is polled and
 * sees a change, it reports the new size through funOnScreenResize. It also finds and caches the
 * UI cameras on first use, applies the edge margins to mainUICon and then asks each registered
 * MFSCon to refresh its size. The other methods convert screen points to UI-local or world
 * positions, and sum local positions up the mParent chain.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.UICtrl
{
    public class UIScreenMgr
    {
        public delegate void OnScreenResize(int w, int h);

        public OnScreenResize funOnScreenResize;

        /// <summary>
        /// ui相机组件
        /// </summary>
        public MUI.MCamera mCamera = null;
        protected UnityEngine.Camera m_uiUCamera = null;

        /// <summary>
        /// Copied from the camera's cullingMask by SetMCamare; if bit n is set, layer n counts as
        /// visible.
        /// </summary>
        public int visibleLayerCullingMask = 0;
        public int unVisibleLayer = 0;

        /// <summary>
        /// Read once from Screen when the type is initialised, then changed only by InitScreenSize
        /// or CheckScreenSize.
        /// </summary>
        public static int m_screenW = Screen.width;
        public static int m_screenH = Screen.height;

        public MUI.MCanvas uiRootMUI = null;
        public MUI.MCon mainUICon = null;
        /// <summary>
        /// Used as a set of registered targets; the bool values are never read.
        /// </summary>
        protected Dictionary<MUI.MFSCon, bool> s_fsUis = new Dictionary<MUI.MFSCon, bool>();

        /// <summary>
        /// Component order is left, top, right, bottom, matching the uiMargrin accessors.
        /// </summary>
        public Vector4 uiMargrinLTRB = Vector4.zero;    //ui边距
        protected Vector2 s_fsOffMin = Vector2.zero;
        protected Vector2 s_fsOffMax = Vector2.zero;

        public virtual void Init()
        {
        }
        /// <summary>
        /// Overwrites the cached size without raising funOnScreenResize; the next CheckScreenSize
        /// compares against these values.
        /// </summary>
        public static void InitScreenSize(int w, int h)
        {
            m_screenW = w;
            m_screenH = h;
        }
        public virtual int screenWidth
        {
            get
            {
                return m_screenW;
            }
        }

        public virtual int screenHeight
        {
            get
            {
                return m_screenH;
            }
        }

        /// <summary>
        /// Must be called repeatedly to notice a change. The callback fires only when width or
        /// height differs from the cached values and a handler is assigned.
        /// </summary>
        public virtual void CheckScreenSize()
        {
            if (m_screenW == Screen.width && m_screenH == Screen.height)
                return;
            m_screenW = Screen.width;
            m_screenH = Screen.height;
            if (this.funOnScreenResize != null)
                this.funOnScreenResize(m_screenW, m_screenH);
        }

        public virtual void SetMCamare(MUI.MCamera mc)
        {
            this.mCamera = mc;
            if (this.mCamera != null)
                this.visibleLayerCullingMask = this.mCamera.cullingMask;
        }

        public virtual MUI.MCamera uiMCamera
        {
            get
            {
                // Falls back to a scene search and caches the result. Under Unity's overloaded
                // null check, a destroyed cached camera is searched for again.
                if (this.mCamera == null)
                    this.mCamera = GameObject.FindObjectOfType<MUI.MCamera>();
                return this.mCamera;
            }
        }

        public virtual UnityEngine.Camera uiUCamera{
            get{
                // Prefers the MCamera's own camera and only then takes any Camera found in the
                // scene; the result is kept until it reads as null.
                if (this.m_uiUCamera == null)
                {
                    if (this.uiMCamera != null)
                        this.m_uiUCamera = this.uiMCamera.uCamera;
                    if (this.m_uiUCamera == null)
                        this.m_uiUCamera = GameObject.FindObjectOfType<UnityEngine.Camera>();
                }
                return this.m_uiUCamera;
            }
        }

        public virtual bool IsLayerVisible(int layer)
        {
            // Example: layer 5 tests the bit with value 32, so any mask that contains that bit
            // reports the layer as visible.
            return (visibleLayerCullingMask & (1 << layer)) > 0;
        }

        public virtual float uiWidth
        {
            get
            {
                // Requires uiRootMUI to be assigned; unlike GetuiRootNode, there is no null guard
                // here.
                return this.uiRootMUI.rectWidth;
            }
        }

        public virtual float uiHeight
        {
            get
            {
                return this.uiRootMUI.rectHeight;
            }
        }

        public virtual GameObject GetuiRootNode(){
            return this.uiRootMUI == null ? null : this.uiRootMUI.gameObject;
        }

        /// <summary>
        /// 加入适配目标UI
        /// </summary>
        public virtual void AddFsUI(MUI.MFSCon fs)
        {
            // Null or already registered targets are ignored, so each one appears only once.
            if (fs == null || this.s_fsUis.ContainsKey(fs))
                return;
            this.s_fsUis.Add(fs, true);
        }

        /// <summary>
        /// 移除适配目标UI
        /// </summary>
        public virtual void RemoveFsUI(MUI.MFSCon fs)
        {
            if (fs == null || !this.s_fsUis.ContainsKey(fs))
                return;
            this.s_fsUis.Remove(fs);
        }

        /// <summary>
        /// 重置ui边距及刷新所有适配ui的尺寸
        /// </summary>
        public virtual void RefreshFsUiSize()
        {
            // Example with margins of left 10, top 20, right 30 and bottom 40: s_fsOffMin becomes
            // (-10,-40), so mainUICon.offsetMin is (10,40). s_fsOffMax becomes (30,20), so
            // offsetMax is (-30,-20). mainUICon must be assigned before this runs.
            this.s_fsOffMin.Set(-uiMargrinLTRB.x, -uiMargrinLTRB.w);
            this.mainUICon.offsetMin = -s_fsOffMin;
            this.s_fsOffMax.Set(uiMargrinLTRB.z, uiMargrinLTRB.y);
            this.mainUICon.offsetMax = -s_fsOffMax;
            foreach (KeyValuePair<MUI.MFSCon, bool> kvp in this.s_fsUis)
            {
                if (kvp.Key != null)
                    kvp.Key.RefreshFsSize();
            }
        }

        /// <summary>
        /// Holds the negated lower-left offset from the last RefreshFsUiSize, or zero before it has
        /// run.
        /// </summary>
        public virtual Vector2 fsOffMin{
            get{
                return this.s_fsOffMin;
            }
        }

        public virtual Vector2 fsOffMax
        {
            get
            {
                return this.s_fsOffMax;
            }
        }

        public virtual float uiMargrinLeft
        {
            get
            {
                return this.uiMargrinLTRB.x;
            }
        }

        public virtual float uiMargrinTop
        {
            get
            {
                return uiMargrinLTRB.y;
            }
        }

        public virtual float uiMargrinRight
        {
            get
            {
                return uiMargrinLTRB.z;
            }
        }

        public virtual float uiMargrinBot
        {
            get
            {
                return uiMargrinLTRB.w;
            }
        }

        /// <summary>
        /// Adds each node's localPosition while climbing mParent. It stops at parentUi, or at a
        /// node with no parent, whose own position is not added. Example: C at (1,0,0) under B at
        /// (2,0,0) under root A gives (3,0,0); with parentUi set to B it gives (1,0,0).
        /// </summary>
        public virtual Vector3 CalcUiToParentDis(MUI.MUIBase ui, MUI.MUIBase parentUi)
        {
            if (ui == null || ui == parentUi || ui.mParent == null)
                return Vector3.zero;
            return ui.localPosition + this.CalcUiToParentDis(ui.mParent, parentUi);
        }

        /// <summary>
        /// ui1在ui2中的坐标
        /// </summary>
        public virtual Vector3 Calc2UiDis(MUI.MUIBase ui1, MUI.MUIBase ui2)
        {
            // Both offsets are summed up to their topmost ancestors, without those ancestors' own
            // positions.
            return this.CalcUiToParentDis(ui1, null) - this.CalcUiToParentDis(ui2, null);
        }

        /// <summary>
        /// 屏幕位置转ui坐标
        /// </summary>
        public virtual Vector2 ScreenPointToUIPos(Vector2 screenPoint, MUI.MUIBase ui = null)
        {
            Vector2 localPoint = Vector2.zero;
            RectTransform t = null;
            if (ui != null)
                t = ui.rectTransorm;
            else if (this.uiRootMUI != null && this.uiRootMUI.uCanvas != null)
                t = this.uiRootMUI.uCanvas.transform as RectTransform;
            // With neither a ui rect nor a root canvas, the result is (0,0).
            if (t == null)
                return localPoint;
            // Uses the global screen manager's camera rather than this instance's. A null ui
            // uses the root canvas rect.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(t, screenPoint, IU.screenMgr.uiUCamera, out localPoint);
            return localPoint;
        }

        public virtual Vector3 ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint);
            return worldPoint;
        }

        /// <summary>
        /// canvart坐标 左下角为(0,0,0)
        /// </summary>
        public virtual Vector3 GetWorldPosForCanvans(Vector2 screenPoint, out Vector3 worldPoint)
        {
            // Uses the root canvas's worldCamera. Without a root canvas, both the out value and
            // the returned value are zero.
            if (this.uiRootMUI != null && this.uiRootMUI.uCanvas != null)
            {
				RectTransformUtility.ScreenPointToWorldPointInRectangle(this.uiRootMUI.uCanvas.transform as RectTransform, screenPoint, this.uiRootMUI.uCanvas.worldCamera, out worldPoint);
                
                return worldPoint;
            }
            worldPoint = Vector3.zero;
            return worldPoint;
        }
    }
}
