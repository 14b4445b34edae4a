// Stand-in for the Unity engine (a host that is not rebuilt): Slider and Scrollbar, whose values drive their fill and handle anchors and follow pointer drags.
using System;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler, ICanvasElement
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        enum Axis { Horizontal = 0, Vertical = 1 }

        [SerializeField] RectTransform m_FillRect, m_HandleRect;
        [SerializeField] Direction m_Direction = Direction.LeftToRight;
        [SerializeField] float m_MinValue = 0, m_MaxValue = 1;
        [SerializeField] bool m_WholeNumbers = false;
        [SerializeField] protected float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();
        [NonSerialized] Image m_FillImage;
        [NonSerialized] RectTransform m_FillContainerRect, m_HandleContainerRect;
        [NonSerialized] Vector2 m_Offset = Vector2.zero;

        protected Slider() { }

        internal override bool needsRectTransform { get { return true; } }

        public RectTransform fillRect { get { return m_FillRect; } set { if (m_FillRect == value) return; m_FillRect = value; UpdateCachedReferences(); UpdateVisuals(); } }
        public RectTransform handleRect { get { return m_HandleRect; } set { if (m_HandleRect == value) return; m_HandleRect = value; UpdateCachedReferences(); UpdateVisuals(); } }
        public Direction direction { get { return m_Direction; } set { if (m_Direction == value) return; m_Direction = value; UpdateVisuals(); } }
        public float minValue { get { return m_MinValue; } set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); UpdateVisuals(); } }
        public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); UpdateVisuals(); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); UpdateVisuals(); } }
        public virtual float value { get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value); } }
        public float normalizedValue
        {
            get { return Mathf.Approximately(minValue, maxValue) ? 0 : Mathf.InverseLerp(minValue, maxValue, value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        float stepSize { get { return wholeNumbers ? 1 : (maxValue - minValue) * 0.1f; } }
        Axis axis { get { return (m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft) ? Axis.Horizontal : Axis.Vertical; } }
        bool reverseValue { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }

        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateCachedReferences();
            Set(m_Value, false);
            UpdateVisuals();
        }
        protected override void OnDidApplyAnimationProperties()
        {
            m_Value = ClampValue(m_Value);
            float oldNormalizedValue = normalizedValue;
            if (m_FillContainerRect != null)
            {
                if (m_FillImage != null && m_FillImage.type == Image.Type.Filled) oldNormalizedValue = m_FillImage.fillAmount;
                else oldNormalizedValue = reverseValue ? 1 - m_FillRect.anchorMin[(int)axis] : m_FillRect.anchorMax[(int)axis];
            }
            else if (m_HandleContainerRect != null)
                oldNormalizedValue = reverseValue ? 1 - m_HandleRect.anchorMin[(int)axis] : m_HandleRect.anchorMin[(int)axis];
            UpdateVisuals();
            if (oldNormalizedValue != normalizedValue) onValueChanged.Invoke(m_Value);
        }
        void UpdateCachedReferences()
        {
            if (m_FillRect && m_FillRect != (RectTransform)transform)
            {
                m_FillImage = m_FillRect.GetComponent<Image>();
                m_FillContainerRect = m_FillRect.parent as RectTransform;
            }
            else { m_FillRect = null; m_FillContainerRect = null; m_FillImage = null; }
            if (m_HandleRect && m_HandleRect != (RectTransform)transform) m_HandleContainerRect = m_HandleRect.parent as RectTransform;
            else { m_HandleRect = null; m_HandleContainerRect = null; }
        }
        float ClampValue(float input)
        {
            float newValue = Mathf.Clamp(input, minValue, maxValue);
            return wholeNumbers ? Mathf.Round(newValue) : newValue;
        }
        protected virtual void Set(float input) { Set(input, true); }
        /// <summary>Clamps to [minValue, maxValue] (rounded with wholeNumbers); a change updates the visuals and invokes onValueChanged.</summary>
        protected virtual void Set(float input, bool sendCallback)
        {
            float newValue = ClampValue(input);
            if (m_Value == newValue) return;
            m_Value = newValue;
            UpdateVisuals();
            if (sendCallback) m_OnValueChanged.Invoke(newValue);
        }
        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            if (!IsActive()) return;
            UpdateVisuals();
        }
        void UpdateVisuals()
        {
            if (m_FillContainerRect != null)
            {
                Vector2 anchorMin = Vector2.zero, anchorMax = Vector2.one;
                if (m_FillImage != null && m_FillImage.type == Image.Type.Filled) m_FillImage.fillAmount = normalizedValue;
                else if (reverseValue) anchorMin[(int)axis] = 1 - normalizedValue;
                else anchorMax[(int)axis] = normalizedValue;
                m_FillRect.anchorMin = anchorMin;
                m_FillRect.anchorMax = anchorMax;
            }
            if (m_HandleContainerRect != null)
            {
                Vector2 anchorMin = Vector2.zero, anchorMax = Vector2.one;
                anchorMin[(int)axis] = anchorMax[(int)axis] = reverseValue ? (1 - normalizedValue) : normalizedValue;
                m_HandleRect.anchorMin = anchorMin;
                m_HandleRect.anchorMax = anchorMax;
            }
        }
        void UpdateDrag(PointerEventData eventData, Camera cam)
        {
            RectTransform clickRect = m_HandleContainerRect ?? m_FillContainerRect;
            if (clickRect == null || clickRect.rect.size[(int)axis] <= 0) return;
            Vector2 localCursor;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(clickRect, eventData.position, cam, out localCursor)) return;
            localCursor -= clickRect.rect.position;
            float val = Mathf.Clamp01((localCursor - m_Offset)[(int)axis] / clickRect.rect.size[(int)axis]);
            normalizedValue = reverseValue ? 1f - val : val;
        }
        bool MayDrag(PointerEventData eventData) { return IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left; }
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            base.OnPointerDown(eventData);
            m_Offset = Vector2.zero;
            if (m_HandleContainerRect != null && RectTransformUtility.RectangleContainsScreenPoint(m_HandleRect, eventData.position, eventData.enterEventCamera))
            {
                Vector2 localMousePos;
                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(m_HandleRect, eventData.position, eventData.pressEventCamera, out localMousePos)) m_Offset = localMousePos;
            }
            else UpdateDrag(eventData, eventData.pressEventCamera);
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            UpdateDrag(eventData, eventData.pressEventCamera);
        }
        public override void OnMove(AxisEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) { base.OnMove(eventData); return; }
            bool horizontal = axis == Axis.Horizontal;
            bool onAxis = horizontal ? (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right)
                                     : (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down);
            if (!onAxis) { base.OnMove(eventData); return; }
            bool less = (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down) != reverseValue;
            Set(less ? value - stepSize : value + stepSize);
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
        public void SetDirection(Direction direction, bool includeRectLayouts) { this.direction = direction; }
    }

    public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler, ICanvasElement
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        enum Axis { Horizontal = 0, Vertical = 1 }

        [SerializeField] RectTransform m_HandleRect;
        [SerializeField] Direction m_Direction = Direction.LeftToRight;
        [SerializeField] float m_Value;
        [SerializeField] float m_Size = 0.2f;
        [SerializeField] int m_NumberOfSteps = 0;
        [SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();
        [NonSerialized] RectTransform m_ContainerRect;
        [NonSerialized] Vector2 m_Offset = Vector2.zero;
        [NonSerialized] bool isPointerDownAndNotDragging = false;

        protected Scrollbar() { }

        internal override bool needsRectTransform { get { return true; } }

        public RectTransform handleRect { get { return m_HandleRect; } set { if (m_HandleRect == value) return; m_HandleRect = value; UpdateCachedReferences(); UpdateVisuals(); } }
        public Direction direction { get { return m_Direction; } set { if (m_Direction == value) return; m_Direction = value; UpdateVisuals(); } }
        /// <summary>0..1; with numberOfSteps above 1 it reads back rounded to the nearest step.</summary>
        public float value
        {
            get
            {
                float val = m_Value;
                if (m_NumberOfSteps > 1) val = Mathf.Round(val * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                return val;
            }
            set { Set(value); }
        }
        public float size { get { return m_Size; } set { value = Mathf.Clamp01(value); if (m_Size == value) return; m_Size = value; UpdateVisuals(); } }
        public int numberOfSteps { get { return m_NumberOfSteps; } set { if (m_NumberOfSteps == value) return; m_NumberOfSteps = value; Set(m_Value); UpdateVisuals(); } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        float stepSize { get { return m_NumberOfSteps > 1 ? 1f / (m_NumberOfSteps - 1) : 0.1f; } }
        Axis axis { get { return (m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft) ? Axis.Horizontal : Axis.Vertical; } }
        bool reverseValue { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }

        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateCachedReferences();
            Set(m_Value, false);
            UpdateVisuals();
        }
        void UpdateCachedReferences()
        {
            m_ContainerRect = m_HandleRect != null ? m_HandleRect.parent as RectTransform : null;
        }
        void Set(float input) { Set(input, true); }
        void Set(float input, bool sendCallback)
        {
            float currentValue = m_Value;
            m_Value = Mathf.Clamp01(input);
            if (currentValue == value) return;
            UpdateVisuals();
            if (sendCallback) m_OnValueChanged.Invoke(value);
        }
        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            if (!IsActive()) return;
            UpdateVisuals();
        }
        void UpdateVisuals()
        {
            if (m_ContainerRect == null) return;
            Vector2 anchorMin = Vector2.zero, anchorMax = Vector2.one;
            float movement = value * (1 - size);
            if (reverseValue) { anchorMin[(int)axis] = 1 - movement - size; anchorMax[(int)axis] = 1 - movement; }
            else { anchorMin[(int)axis] = movement; anchorMax[(int)axis] = movement + size; }
            m_HandleRect.anchorMin = anchorMin;
            m_HandleRect.anchorMax = anchorMax;
        }
        void UpdateDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || m_ContainerRect == null) return;
            Vector2 localCursor;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(m_ContainerRect, eventData.position, eventData.pressEventCamera, out localCursor)) return;
            Vector2 handleCenterRelativeToContainerCorner = localCursor - m_Offset - m_ContainerRect.rect.position;
            Vector2 handleCorner = handleCenterRelativeToContainerCorner - (m_HandleRect.rect.size - m_HandleRect.sizeDelta) * 0.5f;
            float parentSize = axis == Axis.Horizontal ? m_ContainerRect.rect.width : m_ContainerRect.rect.height;
            float remainingSize = parentSize * (1 - size);
            if (remainingSize <= 0) return;
            switch (m_Direction)
            {
                case Direction.LeftToRight: Set(handleCorner.x / remainingSize); break;
                case Direction.RightToLeft: Set(1f - (handleCorner.x / remainingSize)); break;
                case Direction.BottomToTop: Set(handleCorner.y / remainingSize); break;
                case Direction.TopToBottom: Set(1f - (handleCorner.y / remainingSize)); break;
            }
        }
        bool MayDrag(PointerEventData eventData) { return IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left; }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            isPointerDownAndNotDragging = false;
            if (!MayDrag(eventData) || m_ContainerRect == null) return;
            m_Offset = Vector2.zero;
            if (RectTransformUtility.RectangleContainsScreenPoint(m_HandleRect, eventData.position, eventData.enterEventCamera))
            {
                Vector2 localMousePos;
                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(m_HandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
                    m_Offset = localMousePos - m_HandleRect.rect.center;
            }
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            if (m_ContainerRect != null) UpdateDrag(eventData);
        }
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            base.OnPointerDown(eventData);
            isPointerDownAndNotDragging = true;
            StartCoroutine(ClickRepeat(eventData));
        }
        /// <summary>While the pointer stays down outside the handle, the value steps by one size a frame towards it.</summary>
        protected IEnumerator ClickRepeat(PointerEventData eventData)
        {
            while (isPointerDownAndNotDragging)
            {
                if (!RectTransformUtility.RectangleContainsScreenPoint(m_HandleRect, eventData.position, eventData.enterEventCamera))
                {
                    Vector2 localMousePos;
                    if (RectTransformUtility.ScreenPointToLocalPointInRectangle(m_HandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
                    {
                        float axisCoordinate = axis == Axis.Horizontal ? localMousePos.x : localMousePos.y;
                        if (axisCoordinate < 0) value -= size; else value += size;
                    }
                }
                yield return new WaitForEndOfFrame();
            }
        }
        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            isPointerDownAndNotDragging = false;
        }
        public override void OnMove(AxisEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) { base.OnMove(eventData); return; }
            bool horizontal = axis == Axis.Horizontal;
            bool onAxis = horizontal ? (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right)
                                     : (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down);
            if (!onAxis) { base.OnMove(eventData); return; }
            bool less = (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Down) != reverseValue;
            Set(less ? value - stepSize : value + stepSize);
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
        public void SetDirection(Direction direction, bool includeRectLayouts) { this.direction = direction; }
    }
}
