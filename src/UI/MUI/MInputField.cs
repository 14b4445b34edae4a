/*
 * Wraps a Unity InputField as a selectable control. If none is serialized, the field is taken from
 * the same object. Its value changes are re-sent as ValueChange events carrying the new text, and
 * a click handler shared by all input fields is attached. Most properties forward straight to the
 * InputField, with string and int forms for bool, color and enum settings. Release detaches both
 * listeners and drops the field reference.
 */
using UI.UKit;
using UI.UiEvent;
using UI.UIGUpdate;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace UI.MUI
{
    public class MInputField : MSelectable
    {
        /// <summary>
        /// Config tag given to every input field through m_uiCfgTag in the constructor.
        /// </summary>
        public static string InputFieldUiCfgTag = "inputFieldCfgs";
        /// <summary>
        /// This static click handler is attached to each field in OnAwake and removed in Release.
        /// Release removes whatever value it holds at that moment, so it must be assigned before
        /// fields awake and must stay the same while they live.
        /// </summary>
        public static UiEvtCallBack OnInputFieldClickFunc;
        [SerializeField]
        protected InputField m_uInputField;
        public MInputField()
        {
            m_uiType = (int)UiTypeEnmu.inputfield;
            m_canBeQuickFound = true;//默认情况下需求注册快速查找
            m_uiCfgTag = InputFieldUiCfgTag;
        }
        #region 常规ui方法
        protected override void OnAwake()
        {
            base.OnAwake();
            if (m_uInputField == null)
                m_uInputField = GetComponent<InputField>();
            // Added once per awake and removed in Release; without that removal the InputField
            // would keep calling this control.
            m_uInputField.onValueChanged.AddListener(OnInputValueChange);
            AddEventListener(UiEvtEnum.Click, OnInputFieldClickFunc);
        }
        public InputField uInputField
        {
            get { return m_uInputField; }
            set { m_uInputField = value; }
        }
        /// <summary>
        /// Reads and writes the InputField's text directly rather than going through an MText.
        /// </summary>
        public override string text
        {
            get { return uInputField.text; }
            set { uInputField.text = value; }
        }
        public override MText mText
        {
            // The getter looks up the MText on the InputField's text component on each call; the
            // setter only stores a value through the base property.
            get { return uInputField.textComponent != null ? uInputField.textComponent.GetComponent<MText>() : null; }
            set { base.mText = value; }
        }
        public virtual MText mPlaceholder
        {
            // The setter ignores its value; the placeholder always comes from the InputField.
            get { return uInputField.placeholder != null ? uInputField.placeholder.GetComponent<MText>() : null; }
            set { }
        }
        protected virtual void OnInputValueChange(string str)
        {
            DispatchEvent(UiEvtEnum.ValueChange, str);
        }
        #endregion

        public virtual bool isFocused
        {
            // This is the only property here that checks for a missing field, so it returns false
            // after Release.
            get { return m_uInputField != null && m_uInputField.isFocused; }
        }
        public virtual int characterLimit
        {
            get { return m_uInputField.characterLimit; }
            set { m_uInputField.characterLimit = value; }
        }
        public virtual InputField.ContentType contentType
        {
            get { return m_uInputField.contentType; }
            set { m_uInputField.contentType = value; }
        }
        public virtual int contentTypeNum
        {
            get { return (int)m_uInputField.contentType; }
            set { m_uInputField.contentType = (InputField.ContentType)value; }
        }
        public virtual InputField.LineType lineType
        {
            get { return m_uInputField.lineType; }
            set { m_uInputField.lineType = value; }
        }
        public virtual int lineTypeNum
        {
            get { return (int)m_uInputField.lineType; }
            set { m_uInputField.lineType = (InputField.LineType)value; }
        }
        public virtual float caretBlinkRate
        {
            get { return m_uInputField.caretBlinkRate; }
            set { m_uInputField.caretBlinkRate = value; }
        }
        public virtual int caretWidth
        {
            get { return m_uInputField.caretWidth; }
            set { m_uInputField.caretWidth = value; }
        }
        public virtual bool customCaretColor
        {
            get { return m_uInputField.customCaretColor; }
            set { m_uInputField.customCaretColor = value; }
        }
        public virtual string customCaretColorStr
        {
            get
            {
                return ConvertBoolToStr(m_uInputField.customCaretColor);
            }
            set
            {
                m_uInputField.customCaretColor = ConvertStrToBool(value);
            }
        }
        public virtual Color selectionColor
        {
            get { return m_uInputField.selectionColor; }
            set { m_uInputField.selectionColor = value; }
        }
        public virtual string selectionColorStr
        {
            get
            {
                // Color strings and ints are converted with ColorToStr/ColorToInt and
                // UIUtil.NewColor.
                return m_uInputField.selectionColor.ColorToStr();
            }
            set
            {
                m_uInputField.selectionColor = UIUtil.NewColor(value);
            }
        }
        public virtual int selectionColorInt
        {
            get
            {
                return m_uInputField.selectionColor.ColorToInt();
            }
            set
            {
                m_uInputField.selectionColor = UIUtil.NewColor(value);
            }
        }
        public virtual bool shouldHideMobileInput
        {
            get { return m_uInputField.shouldHideMobileInput; }
            set { m_uInputField.shouldHideMobileInput = value; }
        }
        public virtual string shouldHideMobileInputStr
        {
            get
            {
                return ConvertBoolToStr(m_uInputField.shouldHideMobileInput);
            }
            set
            {
                m_uInputField.shouldHideMobileInput = ConvertStrToBool(value);
            }
        }
        public virtual bool readOnly
        {
            get { return m_uInputField.readOnly; }
            set { m_uInputField.readOnly = value; }
        }
        public virtual string readOnlyStr
        {
            get
            {
                return ConvertBoolToStr(m_uInputField.readOnly);
            }
            set
            {
                m_uInputField.readOnly = ConvertStrToBool(value);
            }
        }
        public override void Release()
        {
            if (m_uInputField != null)
            {
                // Detaches the value listener and clears the reference so a released control no
                // longer reacts to the field.
                m_uInputField.onValueChanged.RemoveListener(OnInputValueChange);
                m_uInputField = null;
            }
            RemoveEventListener(UiEvtEnum.Click, OnInputFieldClickFunc);
            base.Release();
        }
    }
}
