/*
 * Drags a UI element, or a temporary clone of it, with the pointer and keeps it inside a chosen
 * area. At drag begin, OnDragPointerDown decides whether the press point allows dragging, records
 * the grab offset and builds the clone if needed. OnDrag then moves the target and calls Clamp,
 * and OnEndDrag destroys the clone. Clamp relies on lazily built caches: the area rect, a logic
 * rect widened for Border mode, the parent's point in the root canvas and the resulting bounds.
 * Each has a valid flag, and Reposition, the property setters and parent changes clear those
 * flags.
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.MUI;

    public class DragEvtComp : UiEvtCompBase, IBeginDragHandler,IDragHandler,IEndDragHandler
    {
        /// <summary>
        /// 拖拽范围类型
        /// </summary>
        public enum EDragableAreaType
        {
            Screen,
            Parent,
            Custom,
            Infinite,
        }
        /// <summary>
        /// 拖拽边界类型
        /// </summary>
        public enum EDragBorderType
        {
            Inner,      // 边界进行限制拖拽框
            Border,     // 有边框限制的拖拽框
        }
        /// <summary>
        /// 拖拽目标类型
        /// </summary>
        public enum EDragTargetType
        {
            Self,       // 拖拽自身
            Clone,      // 拖拽克隆对象
            None,       // 不拖拽对象
        }
        protected GameObject m_CloneObjForDrag;
        protected MImage m_CloneUI;

        /// <summary>
        /// With the default Infinite, Clamp does nothing until another area type is chosen.
        /// </summary>
        [SerializeField] protected EDragableAreaType m_DragableAreaType = EDragableAreaType.Infinite;
        [SerializeField] protected EDragBorderType m_DragBorderType = EDragBorderType.Border;
        [SerializeField] protected EDragTargetType m_DragTargetType = EDragTargetType.Clone;
        [SerializeField] protected Rect m_DragableRect;
        protected bool m_ValidRect = false;
        protected Rect m_LogicDragableRect;
        protected bool m_ValidLogicRect = false;
        protected bool m_dragAvailable = true;
        protected int m_dragAvailableMaxHeight = 5000;

        [SerializeField] protected float m_MinPixelWhenBorder = 10;

        /// <summary>
        /// 当前正在拖拽的目标对象
        /// </summary>
        public MUIInterActiveBase dragUI
        {
            get
            {
                // Clone returns m_CloneUI, which exists only between begin and end of a drag.
                // While dragUI is null, OnDrag does not move anything and Clamp returns early.
                if (m_DragTargetType == EDragTargetType.Self)
                    return eui;
                else if (m_DragTargetType == EDragTargetType.Clone)
                    return m_CloneUI;
                else
                    return null;
            }
        }

        /// <summary>
        /// 是否拖拽克隆
        /// </summary>
        public virtual bool dragClone
        {
            get { return m_DragTargetType == EDragTargetType.Clone; }
            set
            {
                // Setting false selects Self, even when the type was None.
                m_DragTargetType = value ? EDragTargetType.Clone : EDragTargetType.Self;
            }
        }

        /// <summary>
        /// 设置是否无效
        /// </summary>
        public virtual bool dragNone
        {
            get { return m_DragTargetType == EDragTargetType.None; }
            set
            {
                // Setting false selects Self, not the type that was active before.
                m_DragTargetType = value ? EDragTargetType.None : EDragTargetType.Self;
            }
        }

        public virtual EDragTargetType dragTargetType
        {
            get { return m_DragTargetType; }
            set { m_DragTargetType = value; }
        }
        /// <summary>
        /// 拖拽区域类型
        /// </summary>
        public EDragableAreaType dragableAreaType
        {
            get { return m_DragableAreaType; }
            set
            {
                if (m_DragableAreaType == value)
                    return;
                m_DragableAreaType = value;

                Reposition();
            }
        }
        /// <summary>
        /// 拖拽边界类型
        /// </summary>
        public EDragBorderType dragBorderType
        {
            get { return m_DragBorderType; }
            set
            {
                if (m_DragBorderType == value)
                    return;
                m_DragBorderType = value;

                Reposition();
            }
        }

        /// <summary>
        /// 最终拖拽区域,当没有拖拽区域时,默认为屏幕大小
        /// </summary>
        public Rect dragableRect
        {
            get
            {
                // For Custom and Infinite, CalDragableRect leaves the stored value alone, so the
                // serialized or assigned rect is what is returned.
                if (!m_ValidRect)
                {
                    CalDragableRect();
                    m_ValidRect = true;
                }
                return m_DragableRect;
            }
            set
            {
                // Only Custom accepts a new rect; Screen and Parent take theirs from
                // CalDragableRect.
                if (dragableAreaType != EDragableAreaType.Custom || m_DragableRect == value)
                    return;
                m_DragableRect = value;
                m_ValidLogicRect = false;
                // Clamp
                m_ValidClamp = false;
                Clamp();
            }
        }

        /// <summary>
        /// 当边界类型为边框时，拖拽框进入边界的最少允许像素
        /// </summary>
        public float minPixelWhenBorder
        {
            get { return m_MinPixelWhenBorder; }
            set
            {
                if (m_MinPixelWhenBorder == value)
                    return;
                m_MinPixelWhenBorder = value;

                Reposition();
            }
        }

        /// <summary>
        /// 最终拖拽区域,当没有拖拽区域时,默认为屏幕大小
        /// </summary>
        public Rect logicDragableRect
        {
            get
            {
                if (!m_ValidLogicRect)
                {
                    if (dragBorderType == EDragBorderType.Inner)
                    {
                        m_LogicDragableRect = dragableRect;
                    }
                    else if (dragBorderType == EDragBorderType.Border)
                    {
                        // Border widens the area so the element may stick out but keeps
                        // m_MinPixelWhenBorder of itself inside. Take area x 0, width 100, element
                        // width 50 and min 10: this gives x -40 and width 180. With pivot 0.5,
                        // Clamp then allows centers from -15 to 115, so the element keeps 10 px
                        // inside on either side.
                        m_LogicDragableRect = new Rect(dragableRect.x - eui.rect.width + m_MinPixelWhenBorder, dragableRect.y - eui.rect.height + m_MinPixelWhenBorder, dragableRect.width + 2 * (eui.rect.width - m_MinPixelWhenBorder), dragableRect.height + 2 * (eui.rect.height - m_MinPixelWhenBorder));
                    }
                    m_ValidLogicRect = true;
                }
                return m_LogicDragableRect;
            }
        }

        public virtual int dragAvailableMaxHeight
        {
            get { return m_dragAvailableMaxHeight; }
            set { m_dragAvailableMaxHeight = value; }
        }

        public MCanvas uiRoot { get { return eui.uiRoot; } }
        public Camera uiUCamera { get { return eui.uiUCamera; } }

        #region IDragHandler , IBeginDragHandler , IEndDragHandler 实现
        protected Transform m_CloneParent;

        /// <summary>
        /// 克隆所属容器
        /// </summary>
        public Transform cloneParent
        {
            get
            {
                if (null == m_CloneParent)
                    m_CloneParent = transform.parent;
                return m_CloneParent;
            }
            set { m_CloneParent = value; }
        }
        protected Vector2 m_ParentPointInCanvas;
        protected Vector2 m_Offset = Vector2.zero;

        public virtual void OnDragPointerDown(PointerEventData eventData)
        {
            RefreshParentPoint();
            m_ValidClamp = false;

            // 检测高度可拖动
            Vector2 lp = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(eui.rectTransorm, eventData.position, uiUCamera, out lp);
            float h = eui.rect.max.y - lp.y;
            // h is how far the pointer lies below the element's top edge in its local space.
            // Dragging is allowed only when the pointer is not above the top and lies within
            // dragAvailableMaxHeight of it. For example, top 50 and pointer 20 give h 30.
            m_dragAvailable = h >= 0 && h <= dragAvailableMaxHeight;

            Vector2 localPos = Vector2.zero;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(uiRoot.rectTransorm, eventData.position, uiUCamera, out localPos))
            {
                // The grab offset is added back in OnDrag so the element keeps its place under the
                // pointer instead of jumping to it.
                m_Offset = eui.anchoredPosition - localPos;
            }

            if (m_DragTargetType == EDragTargetType.Clone)
            {
                m_CloneObjForDrag = IU.uiUtil.CLone(gameObject, cloneParent);
                m_CloneUI = m_CloneObjForDrag.GetComponent<MUIInterActiveBase>() as MImage;
                m_CloneUI.blocksRaycasts = false;
                // 锚点中心
                m_CloneUI.anchorMin = Vector2.one * 0.5f;
                m_CloneUI.anchorMax = Vector2.one * 0.5f;
                m_CloneUI.width = m_CloneUI.uImage.preferredWidth;
                m_CloneUI.height = m_CloneUI.uImage.preferredHeight;
                m_CloneUI.transform.position = transform.position;

                // A separate Canvas with overrideSorting lets the clone's sortingOrder apply on
                // its own, apart from the order of the canvas it sits in.
                var canvas = m_CloneUI.gameObject.AddComponent<Canvas>();
                canvas.overrideSorting = true;
                canvas.sortingOrder = UIUtil.cloneLayer;
            }
        }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            // The setup runs here because the component does not handle pointer down itself, so
            // the offset is measured where the drag begins.
            OnDragPointerDown(eventData);

            TriggerUiEvt(UiEvtEnum.BeginDrag, eventData);
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_dragAvailable)
                return;
            Vector2 localPos = Vector2.zero;
            // 拖拽本身,局部坐标偏移补偿
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(uiRoot.rectTransorm, eventData.position, uiUCamera, out localPos))
            {
                if (null != dragUI)
                {
                    // 拖拽克隆时,如果克隆UI的父级不为初始父级时,不进行偏移补偿
                    if (m_DragTargetType == EDragTargetType.Clone && m_CloneParent != transform.parent)
                        dragUI.anchoredPosition = localPos;
                    else
                        dragUI.anchoredPosition = m_Offset + localPos;
                }
            }
            // Clamping after every move keeps the target inside the bounds even when the pointer
            // leaves the area.
            Clamp();

            TriggerUiEvt(UiEvtEnum.Drag, eventData);
        }
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            m_Offset = Vector2.zero;
        }
        public virtual void OnEndDrag(PointerEventData eventData)
        {
            OnPointerUp(eventData);
            m_Offset = Vector2.zero;

            if (null != m_CloneObjForDrag)
            {
                // After this, dragUI is null again in Clone mode until the next drag begins.
                Destroy(m_CloneObjForDrag);
                m_CloneObjForDrag = null;
            }
            m_CloneUI = null;

            TriggerUiEvt(UiEvtEnum.EndDrag, eventData);
        }
        #endregion


        #region Clamp
        protected bool m_ValidClamp = false;
        protected float m_XMin;
        protected float m_XMax;
        protected float m_YMin;
        protected float m_YMax;

        /// <summary>
        /// 重置边界值
        /// </summary>
        public virtual void Reposition()
        {
            // All three caches are cleared so that Clamp rebuilds the area rect, the logic rect
            // and the bounds from current sizes.
            m_ValidRect = false;
            m_ValidLogicRect = false;
            m_ValidClamp = false;
            Clamp();
        }

        /// <summary>
        /// Caches the parent's position as a point in the root canvas (zero without a parent).
        /// </summary>
        protected void RefreshParentPoint()
        {
            if (null != eui.mParent)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(uiRoot.rectTransorm, RectTransformUtility.WorldToScreenPoint(uiUCamera, eui.mParent.transform.position), uiUCamera, out m_ParentPointInCanvas);
            }
            else
            {
                m_ParentPointInCanvas = Vector2.zero;
            }
            // Marks the cached parent point as fresh so Clamp does not refresh it again.
            m_ValidParentPt = true;
        }

        /// <summary>
        /// 约束拖拽目标至区域边界
        /// </summary>
        public virtual void Clamp()
        {
            if (m_DragableAreaType == EDragableAreaType.Infinite || null == dragUI)
                return;

            // The bounds are rebuilt only after something cleared a flag; otherwise the cached
            // limits are reused on every drag step.
            if (!m_ValidClamp || !m_ValidParentPt)
            {
                if (!m_ValidParentPt)
                    RefreshParentPoint();
                // The pivot shifts each limit so the whole element fits. For example, with x -40,
                // width 180, a 50-wide element and pivot 0.5, the limits are -15 and 115.
                m_XMin = logicDragableRect.x + dragUI.pivotX * dragUI.rect.width;
                m_XMax = logicDragableRect.width + logicDragableRect.x - (1 - dragUI.pivotX) * dragUI.rect.width;
                m_YMin = logicDragableRect.y + dragUI.pivotY * dragUI.rect.height;
                m_YMax = logicDragableRect.height + logicDragableRect.y - (1 - dragUI.pivotY) * dragUI.rect.height;

                // A Parent rect is already in the parent's own space. Screen and Custom rects are
                // in root canvas space, so the parent's canvas point is subtracted from them.
                if (m_DragableAreaType != EDragableAreaType.Parent)
                {
                    // 画布空间到父对象空间的补偿
                    m_XMin -= m_ParentPointInCanvas.x;
                    m_XMax -= m_ParentPointInCanvas.x;
                    m_YMin -= m_ParentPointInCanvas.y;
                    m_YMax -= m_ParentPointInCanvas.y;
                }

                m_ValidClamp = true;
            }

            // Each axis is clamped on its own, so the target can still slide along an edge it has
            // reached.
            if (dragUI.anchoredPositionX <= m_XMin)
                dragUI.anchoredPositionX = m_XMin;
            if (dragUI.anchoredPositionX >= m_XMax)
                dragUI.anchoredPositionX = m_XMax;

            if (dragUI.anchoredPositionY <= m_YMin)
                dragUI.anchoredPositionY = m_YMin;
            if (dragUI.anchoredPositionY >= m_YMax)
                dragUI.anchoredPositionY = m_YMax;
        }

        /// <summary>
        /// 计算拖拽范围
        /// </summary>
        public virtual void CalDragableRect()
        {
            switch (dragableAreaType)
            {
                case EDragableAreaType.Screen:
                    m_DragableRect = uiRoot.rect;
                    break;
                case EDragableAreaType.Parent:
                    // Without a parent UI, an error is logged and the previous rect stays in use.
                    if (null != eui.mParent)
                        m_DragableRect = eui.mParent.rect;
                    else
                        Debug.LogError(name + "没有父节点或者父节点没有UI组件");
                    break;
                case EDragableAreaType.Custom:
                    break;
                case EDragableAreaType.Infinite:
                    break;
                default:
                    break;
            }
        }

        #endregion
        #region 坐标转换
        protected bool m_ValidParentPt = false;

        /// <summary>
        /// Unity calls this when the transform's parent changes; every cache is marked stale so the
        /// next Clamp rebuilds from the new parent.
        /// </summary>
        public virtual void OnTransformParentChanged()
        {
            m_ValidParentPt = false;
            m_ValidRect = false;
            m_ValidLogicRect = false;
            m_ValidClamp = false;
        }
        #endregion
    }
}
