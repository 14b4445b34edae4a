// Stand-in for the Unity engine (a host that is not rebuilt): ScrollRect — its content moved over the viewport by drag, wheel, normalizedPosition or a scrollbar, kept inside the view (no inertia or elastic bounce).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// The content's rect is taken in the view's space. Unless movementType is Unrestricted the content is held so it
    /// covers the view (a content smaller than the view sits where its pivot puts it). onValueChanged is sent in
    /// LateUpdate whenever the content's place or size, or the view's size, changed; the scrollbars follow then.
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content, m_Viewport;
        [SerializeField] bool m_Horizontal = true, m_Vertical = true, m_Inertia = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] float m_Elasticity = 0.1f, m_DecelerationRate = 0.135f, m_ScrollSensitivity = 1f;
        [SerializeField] Scrollbar m_HorizontalScrollbar, m_VerticalScrollbar;
        [SerializeField] ScrollbarVisibility m_HorizontalScrollbarVisibility, m_VerticalScrollbarVisibility;
        [SerializeField] float m_HorizontalScrollbarSpacing, m_VerticalScrollbarSpacing;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        [NonSerialized] bool m_Dragging, m_SyncingBars;
        [NonSerialized] Vector2 m_DragCursor, m_DragContentMin;
        [NonSerialized] Rect m_LastContent, m_LastView;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        /// <summary>Kept only (no bounce is done).</summary>
        public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
        /// <summary>Kept only (no glide after a drag).</summary>
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public Scrollbar horizontalScrollbar { get { return m_HorizontalScrollbar; } set { Listen(false); m_HorizontalScrollbar = value; Listen(true); } }
        public Scrollbar verticalScrollbar { get { return m_VerticalScrollbar; } set { Listen(false); m_VerticalScrollbar = value; Listen(true); } }
        public ScrollbarVisibility horizontalScrollbarVisibility { get { return m_HorizontalScrollbarVisibility; } set { m_HorizontalScrollbarVisibility = value; } }
        public ScrollbarVisibility verticalScrollbarVisibility { get { return m_VerticalScrollbarVisibility; } set { m_VerticalScrollbarVisibility = value; } }
        public float horizontalScrollbarSpacing { get { return m_HorizontalScrollbarSpacing; } set { m_HorizontalScrollbarSpacing = value; } }
        public float verticalScrollbarSpacing { get { return m_VerticalScrollbarSpacing; } set { m_VerticalScrollbarSpacing = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        /// <summary>Per axis, 0 when the content's low edge (left, bottom) is at the view's and 1 when its high edge is; 0 when nothing is hidden.</summary>
        public Vector2 normalizedPosition
        {
            get { return new Vector2(Normalized(0), Normalized(1)); }
            set { SetNormalized(0, value.x); SetNormalized(1, value.y); }
        }

        float Normalized(int axis)
        {
            if (m_Content == null) return 0f;
            Rect c = ContentInView(), v = viewRect.rect;
            float hidden = c.size[axis] - v.size[axis];
            return hidden <= 0f ? 0f : (v.min[axis] - c.min[axis]) / hidden;
        }
        void SetNormalized(int axis, float value)
        {
            if (m_Content == null) return;
            Rect c = ContentInView(), v = viewRect.rect;
            float hidden = c.size[axis] - v.size[axis];
            if (hidden <= 0f) return;
            if (m_MovementType != MovementType.Unrestricted) value = Mathf.Clamp01(value);
            Vector2 d = Vector2.zero;
            d[axis] = v.min[axis] - value * hidden - c.min[axis];
            Move(d);
        }

        /// <summary>The content's rect in the view's local space.</summary>
        Rect ContentInView()
        {
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            RectTransform view = viewRect;
            Vector2 min = view.InverseTransformPoint(corners[0]), max = min;
            for (int i = 1; i < 4; i++)
            {
                Vector2 p = view.InverseTransformPoint(corners[i]);
                min = Vector2.Min(min, p); max = Vector2.Max(max, p);
            }
            return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
        }
        /// <summary>Moves the content by d, given in the view's space.</summary>
        void Move(Vector2 d)
        {
            if (d == Vector2.zero) return;
            Vector3 world = viewRect.TransformVector(d);
            Vector3 local = m_Content.parent != null ? m_Content.parent.InverseTransformVector(world) : world;
            m_Content.anchoredPosition += new Vector2(local.x, local.y);
        }
        /// <summary>The part of a wished move d that the enabled axes and the movement type allow.</summary>
        Vector2 Allowed(Vector2 d)
        {
            Rect c = ContentInView(), v = viewRect.rect;
            for (int a = 0; a < 2; a++)
            {
                if (!(a == 0 ? m_Horizontal : m_Vertical)) { d[a] = 0f; continue; }
                if (m_MovementType == MovementType.Unrestricted) continue;
                float min = c.min[a] + d[a], size = c.size[a], view = v.size[a];
                min = size >= view ? Mathf.Clamp(min, v.max[a] - size, v.min[a]) : v.min[a] + (view - size) * m_Content.pivot[a];
                d[a] = min - c.min[a];
            }
            return d;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_DragCursor)) return;
            m_DragContentMin = ContentInView().min;
            m_Dragging = true;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive()) return;
            Vector2 cursor;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out cursor)) return;
            Move(Allowed(m_DragContentMin + (cursor - m_DragCursor) - ContentInView().min));
        }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }
        /// <summary>The wheel moves the content scrollSensitivity units a notch (wheel up shows what is above).</summary>
        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive()) return;
            Vector2 d = new Vector2(data.scrollDelta.x, -data.scrollDelta.y) * m_ScrollSensitivity;
            if (m_Vertical && !m_Horizontal) d = new Vector2(0f, d.y != 0f ? d.y : -d.x);
            Move(Allowed(d));
        }

        public override bool IsActive() { return base.IsActive() && m_Content != null; }
        internal override bool needsRectTransform { get { return true; } }
        protected override void OnEnable() { base.OnEnable(); Listen(true); }
        protected override void OnDisable() { Listen(false); m_Dragging = false; base.OnDisable(); }

        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            if (!m_Dragging) Move(Allowed(Vector2.zero));
            Rect c = ContentInView(), v = viewRect.rect;
            if (c == m_LastContent && v == m_LastView) return;
            m_LastContent = c; m_LastView = v;
            SyncScrollbars(c, v);
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        void Listen(bool on)
        {
            if (m_HorizontalScrollbar != null)
            {
                m_HorizontalScrollbar.onValueChanged.RemoveListener(OnHorizontalBar);
                if (on && isActiveAndEnabled) m_HorizontalScrollbar.onValueChanged.AddListener(OnHorizontalBar);
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.onValueChanged.RemoveListener(OnVerticalBar);
                if (on && isActiveAndEnabled) m_VerticalScrollbar.onValueChanged.AddListener(OnVerticalBar);
            }
        }
        void OnHorizontalBar(float value) { if (!m_SyncingBars) SetNormalized(0, value); }
        void OnVerticalBar(float value) { if (!m_SyncingBars) SetNormalized(1, value); }
        /// <summary>Each bar's size is the seen part of the content, its value the normalized position.</summary>
        void SyncScrollbars(Rect c, Rect v)
        {
            m_SyncingBars = true;
            if (m_HorizontalScrollbar != null) { m_HorizontalScrollbar.size = c.width > 0f ? Mathf.Clamp01(v.width / c.width) : 1f; m_HorizontalScrollbar.value = Normalized(0); }
            if (m_VerticalScrollbar != null) { m_VerticalScrollbar.size = c.height > 0f ? Mathf.Clamp01(v.height / c.height) : 1f; m_VerticalScrollbar.value = Normalized(1); }
            m_SyncingBars = false;
        }
    }
}
