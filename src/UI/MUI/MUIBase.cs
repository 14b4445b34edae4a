/*
 * Base component for MUI elements. Visibility, alpha, interactable and raycast flags are kept in
 * serialized fields and pushed into a CanvasGroup, which is created only once a flag leaves its
 * default; this lets a UI be hidden without deactivating its GameObject. Parent links are resolved
 * lazily and cached: the MUIBase on the transform parent, the parent panel reached through that
 * chain, and the nearest MRenderLayer ancestor, where quick-find registration goes. It also
 * spreads disable flags down to child UIs, reorders siblings relative to another UI, and clones
 * itself under a new parent.
 */
using UnityEngine;
using System;
using UI.UIRes;
using static IU;
using UI.UiCfg;
using UI.UiEvent;

namespace UI.MUI
{
    [ExecuteInEditMode]
    public class MUIBase : MComp
    {
        /// <summary>
        /// Static, so the first MCanvas found by any instance is shared by every MUIBase
        /// afterwards.
        /// </summary>
        protected static MCanvas m_UIRoot;

        /// <summary>
        /// Ui类型
        /// </summary>
        protected int m_uiType = 0;
        public virtual int uiType { get { return m_uiType; } }
        /// <summary>
        /// A plain cast of the integer type, with no range check.
        /// </summary>
        public virtual UiTypeEnmu uiTypeEnmu { get { return (UiTypeEnmu)uiType; } }

        /// <summary>
        /// 是否可见，通过该接口控制是否可见时（不是通过更改GameObject的Active属性），不会触发Awake、OnEnable、OnDisable、OnDestory等函数！
        /// 这样的好处是不会触发任何特殊处理！
        /// 但要注意，调用 gameObjact 改变可见性会覆盖该接口的设置！
        /// PS：建议控制UI可见性时都调用该接口，避免触发特殊处理
        /// </summary>
        [SerializeField]
        protected bool m_alphaVisible = true;


        protected override bool alphaVisible
        {
            // Reports visible only when the flag is set and the GameObject is active, so a
            // deactivated GameObject reads as hidden whatever the flag says.
            get { return m_alphaVisible && gameObjActive; }
            set
            {
                // Skips the work when nothing would change; setting true on an inactive GameObject
                // still proceeds even if the flag is already true, so the object can be
                // reactivated.
                if (m_alphaVisible == value && (!value || gameObjActive))
                    return;
                // This tests the new value: at run time the GameObject is activated only when it
                // is being shown.
                if (value && !UIUtil.MUI_EDITOR)
                    gameObjActive = true;
                // Hiding keeps the GameObject active and only zeroes alpha and raycasts through
                // the CanvasGroup.
                m_alphaVisible = value;
                RefreshCanvasGroupPro();
            }
        }

        /// <summary>
        /// 透明度[0-1]，0=完全透明；1=不透明
        /// </summary>
        [Range(0, 1)]
        [SerializeField]
        protected float mAlpha = 1;

        public virtual float alpha
        {
            get
            {
                return mAlpha;
            }
            set
            {
                // The value is clamped before the comparison: writing 1.5 when alpha is already 1
                // becomes 1 and returns without a refresh.
                value = Mathf.Clamp(value, 0, 1);
                if (mAlpha == value)
                    return;
                mAlpha = value;
                RefreshCanvasGroupPro();
            }
        }

        /// <summary>
        /// 是否可交互
        /// </summary>
        [SerializeField]
        protected bool m_interactable = true;
        /// <summary>
        /// 是否可交互
        /// </summary>
        public virtual bool interactable
        {
            get
            {
                return m_interactable;
            }
            set
            {
                if (m_interactable == value)
                    return;
                m_interactable = value;
                RefreshCanvasGroupPro();
            }
        }
        /// <summary>
        /// 是否可交互
        /// <para>true</para>
        /// <para>false</para>
        /// </summary>
        public virtual string interactableStr
        {
            get
            {
                return ConvertBoolToStr(interactable);
            }
            set
            {
                interactable = ConvertStrToBool(value);
            }
        }
        /// <summary>
        /// 是否可点击（包括子UI的点击能力）
        /// </summary>
        [SerializeField]
        protected bool m_blocksRaycasts = true;
        /// <summary>
        /// 是否可点击（包括子UI的点击能力）
        /// </summary>
        public virtual bool blocksRaycasts
        {
            get
            {
                return m_blocksRaycasts;
            }
            set
            {
                if (m_blocksRaycasts == value)
                    return;
                m_blocksRaycasts = value;
                RefreshCanvasGroupPro();
            }
        }
        /// <summary>
        /// 是否可点击（包括子UI的点击能力）
        /// <para>true</para>
        /// <para>false</para>
        /// </summary>
        public virtual string blocksRaycastsStr
        {
            get
            {
                return ConvertBoolToStr(blocksRaycasts);
            }
            set
            {
                blocksRaycasts = ConvertStrToBool(value);
            }
        }

        [SerializeField]
        protected CanvasGroup m_canvasGroup;
        /// <summary>
        /// A CanvasGroup is added only when some setting differs from the default, which is
        /// visible, alpha 1, interactable, blocks raycasts and outer layer visible. In the editor it is also added only
        /// while the GameObject is active. An existing group is always kept in sync.
        /// </summary>
        public virtual void RefreshCanvasGroupPro()
        {
            // Example: on an active object at alpha 1 with every flag at its default, no group is
            // added. Setting alpha to 0.5 adds one, and setting it back to 1 keeps the group and
            // only updates it.
            if ((!UIUtil.MUI_EDITOR || gameObjActive) && m_canvasGroup == null && (!m_alphaVisible || mAlpha != 1 || !m_interactable || !m_blocksRaycasts || !m_finalLayerVisible))
                m_canvasGroup = GetAddComponent<CanvasGroup>();
            if (m_canvasGroup != null)
            {
                // A hidden UI gets alpha 0 whatever mAlpha holds, and mAlpha is kept for when it
                // is shown again.
                m_canvasGroup.alpha = m_alphaVisible ? mAlpha : 0;
                m_canvasGroup.interactable = m_interactable;
                // Raycasts are turned off whenever this UI or an outer layer is hidden, even if
                // m_blocksRaycasts is true, so hidden UIs cannot be clicked.
                m_canvasGroup.blocksRaycasts = (m_alphaVisible && m_finalLayerVisible) ? m_blocksRaycasts : false;
            }
        }

        protected override void OnFinalLayerVisibleChange()
        {
            base.OnFinalLayerVisibleChange();
            // 确保更外围的UI隐藏时，里面的UI的可点击也统统失效
            RefreshCanvasGroupPro();
        }

        /// <summary>
        /// 引擎中的Canvas组件表示该节点为UI根节点，对其作用范围外的节点没有影响
        /// </summary>
        /// <returns></returns>
        public virtual Canvas GetAddCanvas()
        {
            return GetAddComponent<Canvas>();
        }

        public virtual Vector2 mouseUIPosition
        {
            get
            {
                // Converts the current mouse position into this UI's coordinate space through
                // screenMgr; isMouseInUIRect tests that point against rect.
                return screenMgr.ScreenPointToUIPos((Vector2)Input.mousePosition, this);
            }
        }

        public virtual bool isMouseInUIRect
        {
            get
            {
                return rect.Contains(mouseUIPosition);
            }
        }

        public virtual void SetPivotToUi(MUIBase ui)
        {
            // Needs a parent MUIBase because the result is a local position. It subtracts the
            // parent's offset from the panel from the target's offset from the panel, which places
            // this UI at the target's position within that panel.
            if (mParent == null)
                return;
            localPosition = screenMgr.CalcUiToParentDis(ui, mParentPanel) - screenMgr.CalcUiToParentDis(mParent, mParentPanel);
        }

        public virtual void CopyPosProFrom(MUIBase ui)
        {
            if (ui == null || mParent == null)
                return;
            // Copies the target's anchors, pivot and size, then places this UI at the target's
            // position the same way SetPivotToUi does; nothing happens without a target or a
            // parent.
            anchorMin = ui.anchorMin;
            anchorMax = ui.anchorMax;
            pivot = ui.pivot;
            size = ui.size;
            localPosition = screenMgr.CalcUiToParentDis(ui, mParentPanel) - screenMgr.CalcUiToParentDis(mParent, mParentPanel);
        }

        protected override void Awake()
        {
            base.Awake();
            TryRegisterToParent();
        }

        protected virtual void TryRegisterToParent() { }

        protected override void OnAwake()
        {
            base.OnAwake();
            // 编辑模式下，保持Active 与 Visible 统一！
            if (UIUtil.MUI_EDITOR)
                m_alphaVisible = gameObjActive;
            else if (!gameObjActive)
                m_alphaVisible = false;
            // At run time an inactive GameObject starts with the flag false, while an active one
            // keeps its serialized value; the CanvasGroup is then synced to the result.
            RefreshCanvasGroupPro();
        }

        public virtual void OnEditorExport()
        {
            // The parent caches are refreshed first because TryRegisterQuickFind reads
            // parentRender, which is found by walking mParent.
            RefreshMParent();
            RefreshParentRender();
            TryRegisterQuickFind();
        }

        protected object m_uiUserData = null;
        /// <summary>
        /// 设定一个自定义数据到界面当中去
        /// </summary>
        public virtual object uiUserData { get { return m_uiUserData; } set { m_uiUserData = value; } }

        /// <summary>
        /// UI控制面板，正常UI都属于面板级（这是个UI操作的管理UI）！
        /// </summary>
        [SerializeField]
        protected MUIBase m_mParent;

        /// <summary>
        /// 找到该UI面板所在的父面板（有可能返回null）
        /// </summary>
        public virtual MUIBase mParent
        {
            get
            {
                // Re-resolved on every read, so reparenting the transform is picked up; a parent
                // without an MUIBase yields null.
                RefreshMParent();
                return m_mParent;
            }
        }

        public virtual void RefreshMParent()
        {
            if (transform.parent == null)
                m_mParent = null;
            else if (m_mParent == null || m_mParent.transform != transform.parent)
                m_mParent = transform.parent.GetComponent<MUIBase>();
        }

        protected MPanel m_parentPanel = null;
        public virtual MPanel mParentPanel
        {
            get
            {
                // Resolved by asking up the parent chain and cached once non-null; a null result
                // is looked up again on the next read.
                if (m_parentPanel == null && mParent != null)
                    m_parentPanel = mParent.mParentPanel;
                return m_parentPanel;
            }
        }

        /// <summary>
        /// 该UI最近的容器层（拥有独立渲染层次的UI）
        /// </summary>
        [SerializeField]
        protected MRenderLayer m_parentRender = null;
        /// <summary>
        /// 该UI最近的容器层（拥有独立渲染层次的UI）
        /// </summary>
        public virtual MRenderLayer parentRender
        {
            get
            {
                // Looked up lazily; while no MRenderLayer ancestor exists, every read walks the
                // chain again.
                if (m_parentRender == null)
                    RefreshParentRender();
                return m_parentRender;
            }
            set
            {
                m_parentRender = value;
            }
        }

        public virtual MRenderLayer FindParentRender()
        {
            // Starts at the parent, so this UI itself is never returned even if it is an
            // MRenderLayer.
            for (MUIBase tmpParent = mParent; tmpParent != null; tmpParent = tmpParent.mParent)
            {
                if (tmpParent is MRenderLayer)
                    return tmpParent as MRenderLayer;
            }
            return null;
        }

        public virtual void RefreshParentRender()
        {
            m_parentRender = FindParentRender();
        }

        #region 快速查找
        /// <summary>
        /// 是否能够快速查找（预制中直接设定）
        /// </summary>
        [SerializeField]
        protected bool m_canBeQuickFound = false;

        protected virtual bool needRegisterQuickFind()
        {
            return m_canBeQuickFound;
        }

        protected virtual void TryRegisterQuickFind()
        {
            // Registers only when the prefab sets the flag and a render layer ancestor exists.
            if (!needRegisterQuickFind() || parentRender == null)
                return;
            parentRender.RegisterQuickFind(this);
        }
        #endregion

        /// <summary>
        /// 在自身子层里面查找指定名称（区分大小写）的UI，没有找到时返回null
        /// </summary>
        /// <param name="childName"></param>
        /// <param name="bSearchChild">是否深入孙层去查找，默认会递归查找孙层（性能差）</param>
        /// <returns></returns>
        public virtual MUIBase FindChild(string childName, bool bSearchChild = true)
        {
            return uiUtil.FindChild(this, childName, bSearchChild);
        }

        public virtual MCanvas uiRoot
        {
            get
            {
                if (m_UIRoot == null)
                    m_UIRoot = uiUtil.FindInParents<MCanvas>(transform);
                return m_UIRoot;
            }
        }

        public virtual MCamera uiMCamera
        {
            get
            {
                return screenMgr.uiMCamera;
            }
        }

        public virtual Camera uiUCamera
        {
            get
            {
                return screenMgr.uiUCamera;
            }
        }

        protected bool m_disable = false;
        /// <summary>
        /// disable假，则正常说明UI可用（调用 enable 接口会影响）。当disable为true（调用该接口设置）时，需要暂停该UI跟用户逻辑交互的功能，这样不会影响disable接口的调用，如下单功能暂时不能用等
        /// </summary>
        public virtual bool disable
        {
            get
            {
                return m_disable;
            }
            set
            {
                if (m_disable == value)
                    return;
                m_disable = value;
                UpdateDisable();
            }
        }

        public virtual void UpdateDisable()
        {
            // Disabling turns this component off and pushes the same flag to every direct child
            // that has an MUIBase, and each child's setter carries it further down. A child
            // already holding the value returns early, so its subtree is not visited.
            this.enabled = !m_disable;
            Transform childTf;
            MUIBase cMUI;
            for (int i = 0; i < this.transform.childCount; i++)
            {
                childTf = this.transform.GetChild(i);
                if (childTf == null)
                    continue;
                cMUI = childTf.GetComponent<MUIBase>();
                if (cMUI == null)
                    continue;
                cMUI.disable = m_disable;
            }
        }

        /// <summary>
        /// UI排序（以RectTransform开头）
        /// </summary>
        /// <param name="u"></param>
        public virtual void SetAboveUI(MUIBase u)
        {
            // Both UIs must have the same MUIBase parent, which also holds when neither has one.
            if (u == null || u.mParent != mParent)
                return;
            // Example: u at index 2 and this at 5 gives idx 3, which leaves u at 2 and this right
            // after it. With this at 1, the move to 2 shifts u down to 1, again leaving this right
            // after u.
            int idx = u.GetSiblingIndex();
            if (GetSiblingIndex() > idx)
                idx++;
            SetSiblingIndex(idx);
        }

        /// <summary>
        /// UI排序（以RectTransform开头）
        /// </summary>
        /// <param name="u"></param>
        public virtual void SetBelowUI(MUIBase u)
        {
            if (u == null || u.mParent != mParent)
                return;
            // Example: u at 2 and this at 5 moves this to 2 and pushes u to 3. With this at 1, idx
            // becomes 1 and this stays just before u.
            int idx = u.GetSiblingIndex();
            if (GetSiblingIndex() <= idx)
                idx--;
            SetSiblingIndex(idx);
        }

        /// <summary>
        /// 用自己克隆一份UI出来（克隆进父容器）
        /// </summary>
        /// <param name="cloneName"></param>
        /// <returns></returns>
        public virtual MUIBase CloneUI(Transform parentTf, string cloneName = null)
        {
            // Returns the MUIBase on the clone's root, or null when cloning fails; the clone keeps
            // its default name when no name is given.
            GameObject UICloneObj = uiUtil.CLone(gameObject, parentTf);
            if (UICloneObj != null)
            {
                if (!string.IsNullOrEmpty(cloneName))
                    UICloneObj.name = cloneName;
                return UICloneObj.GetComponent<MUIBase>();
            }
            return null;
        }

        /// <summary>
        /// 用自己克隆一份UI出来（克隆进父容器）
        /// </summary>
        /// <param name="cloneName"></param>
        /// <returns></returns>
        public virtual MUIBase CloneUI(MUIBase parentMUI, string cloneName = null)
        {
            MUIBase UICloneObj = uiUtil.CLone(this, parentMUI);
            if (UICloneObj != null && !string.IsNullOrEmpty(cloneName))
                UICloneObj.name = cloneName;
            return UICloneObj;
        }

        protected override void AfterSetLayerVisible()
        {
            base.AfterSetLayerVisible();
        }

    }
}
