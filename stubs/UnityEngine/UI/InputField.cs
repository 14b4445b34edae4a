// Stand-in for the Unity engine (a host that is not rebuilt): InputField — text (within characterLimit) shown in its Text, focus on selection, typing from Input.inputString, onValueChanged and onEndEdit.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Selecting the field (a press on it) focuses it; while focused, each frame's typed characters (Input.inputString)
    /// are appended, '\b' deletes the last one, and Enter (in a single-line or multi-line-submit field) or Escape ends
    /// the edit, as does losing the selection: onEndEdit then gets the text. contentType and the caret settings are kept only.
    /// </summary>
    public class InputField : Selectable, IPointerClickHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] Text m_TextComponent;
        [SerializeField] Graphic m_Placeholder;
        [SerializeField] string m_Text = "";
        [SerializeField] int m_CharacterLimit;
        [SerializeField] ContentType m_ContentType;
        [SerializeField] LineType m_LineType;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [NonSerialized] bool m_Focused;

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (m_LineType == LineType.SingleLine) v = v.Replace("\n", "").Replace("\r", "");
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (v == m_Text) return;
                m_Text = v;
                Changed();
            }
        }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; Show(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; Show(); } }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); text = m_Text; } }
        public ContentType contentType { get { return m_ContentType; } set { m_ContentType = value; } }
        public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
        public bool readOnly { get; set; }
        public float caretBlinkRate { get; set; } = 0.85f;
        public int caretWidth { get; set; } = 1;
        public bool customCaretColor { get; set; }
        public Color selectionColor { get; set; } = new Color(0.66f, 0.81f, 1f, 0.75f);
        public bool shouldHideMobileInput { get; set; }
        public bool isFocused { get { return m_Focused; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        /// <summary>The height the shown text needs at the text component's width.</summary>
        public float preferredHeight { get { return m_TextComponent != null ? m_TextComponent.preferredHeight : 0f; } }

        void Changed() { Show(); m_OnValueChanged.Invoke(m_Text); }
        /// <summary>The text goes to the text component; the placeholder shows while it is empty.</summary>
        void Show()
        {
            if (m_TextComponent != null) m_TextComponent.text = m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
        }

        void ActivateInputField() { if (IsActive() && IsInteractable()) m_Focused = true; }
        void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        protected override void OnEnable() { base.OnEnable(); Show(); }
        protected override void OnDisable() { DeactivateInputField(); base.OnDisable(); }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) ActivateInputField(); }

        protected virtual void Update()
        {
            if (!m_Focused) return;
            foreach (char c in Input.inputString ?? "")
            {
                if (c == 27 || ((c == '\n' || c == '\r') && m_LineType != LineType.MultiLineNewline)) { DeactivateInputField(); return; }
                if (readOnly) continue;
                if (c == '\b') { if (m_Text.Length > 0) { m_Text = m_Text.Substring(0, m_Text.Length - 1); Changed(); } continue; }
                if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit) continue;
                m_Text += c == '\r' ? '\n' : c;
                Changed();
            }
        }
    }
}
