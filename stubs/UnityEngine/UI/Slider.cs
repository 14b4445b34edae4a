// Stand-in for the Unity engine (a host that is not rebuilt): Slider and Scrollbar — a clamped value that places the fill and handle anchors and reports changes through onValueChanged.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>The value stays in [minValue, maxValue] (rounded with wholeNumbers); pressing or dragging sets it from the pointer's place along the slider.</summary>
    public class Slider : Selectable, IDragHandler
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        public class SliderEvent : UnityEvent<float> { }

        /// <summary>
        /// No handleRect property wraps m_HandleRect here, unlike Unity's Slider, so the handle
        /// comes only from serialized data.
        /// </summary>
        [SerializeField] RectTransform m_FillRect, m_HandleRect;
        [SerializeField] Direction m_Direction = Direction.LeftToRight;
        [SerializeField] float m_MinValue, m_MaxValue = 1f;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; Place(); } }
        public Direction direction { get { return m_Direction; } set { m_Direction = value; Place(); } }
        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value, true); Place(); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value, true); Place(); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value, true); Place(); } }
        public virtual float value { get { return m_Value; } set { Set(value, true); } }
        public float normalizedValue
        {
            get { return m_MaxValue == m_MinValue ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, m_Value); }
            set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
        }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        int axis { get { return m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1; } }
        bool reversed { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }

        void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (v == m_Value) return;
            m_Value = v;
            Place();
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }
        /// <summary>The fill stretches from the start to the value (or a Filled image's fillAmount is set); the handle's anchors sit at the value.</summary>
        void Place()
        {
            float n = reversed ? 1f - normalizedValue : normalizedValue;
            int a = axis;
            if (m_FillRect != null && m_FillRect != transform)
            {
                Image img = m_FillRect.GetComponent<Image>();
                Vector2 min = Vector2.zero, max = Vector2.one;
                if (img != null && img.type == Image.Type.Filled) img.fillAmount = normalizedValue;
                else if (reversed) min[a] = n; else max[a] = n;
                m_FillRect.anchorMin = min; m_FillRect.anchorMax = max;
            }
            if (m_HandleRect != null && m_HandleRect != transform)
            {
                Vector2 min = Vector2.zero, max = Vector2.one;
                min[a] = max[a] = n;
                m_HandleRect.anchorMin = min; m_HandleRect.anchorMax = max;
            }
        }
        /// <summary>The pointer's place along the area the fill or handle moves in (or the slider itself).</summary>
        void FromPointer(PointerEventData e)
        {
            RectTransform area = (m_HandleRect != null ? m_HandleRect.parent : m_FillRect != null ? m_FillRect.parent : transform) as RectTransform;
            Vector2 local;
            if (area == null || !RectTransformUtility.ScreenPointToLocalPointInRectangle(area, e.position, e.pressEventCamera, out local)) return;
            Rect r = area.rect;
            if (r.size[axis] <= 0f) return;
            float t = Mathf.Clamp01((local[axis] - r.min[axis]) / r.size[axis]);
            normalizedValue = reversed ? 1f - t : t;
        }

        protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); Place(); }
        protected override void OnRectTransformDimensionsChange() { Place(); }
        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            // This always jumps the value to the pointer, whereas Unity keeps the grab offset when
            // the press lands on the handle.
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) FromPointer(eventData);
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) FromPointer(eventData);
        }
    }

    /// <summary>value in [0, 1] (read back on numberOfSteps steps when above 1); the handle covers size of the bar at the value's place.</summary>
    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        public class ScrollEvent : UnityEvent<float> { }

        /// <summary>
        /// Unlike Unity's Scrollbar, this one has no handleRect property and handles no press or
        /// drag, so the pointer never moves the handle; only its properties or a ScrollRect do.
        /// </summary>
        [SerializeField] RectTransform m_HandleRect;
        [SerializeField] Direction m_Direction = Direction.LeftToRight;
        [SerializeField] float m_Value, m_Size = 0.2f;
        [SerializeField] int m_NumberOfSteps;
        [SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();

        public Direction direction { get { return m_Direction; } set { m_Direction = value; Place(); } }
        public float value
        {
            get { return m_NumberOfSteps > 1 ? Mathf.Round(m_Value * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1) : m_Value; }
            set
            {
                float before = this.value;
                m_Value = Mathf.Clamp01(value);
                if (this.value == before) return;
                Place();
                m_OnValueChanged.Invoke(this.value);
            }
        }
        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); Place(); } }
        public int numberOfSteps { get { return m_NumberOfSteps; } set { m_NumberOfSteps = value; Place(); } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        void Place()
        {
            if (m_HandleRect == null) return;
            int a = m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1;
            float start = value * (1f - m_Size);
            if (m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom) start = 1f - m_Size - start;
            Vector2 min = Vector2.zero, max = Vector2.one;
            min[a] = start; max[a] = start + m_Size;
            m_HandleRect.anchorMin = min; m_HandleRect.anchorMax = max;
        }
        protected override void OnEnable() { base.OnEnable(); Place(); }
    }
}
