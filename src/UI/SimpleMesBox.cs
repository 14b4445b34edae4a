using UnityEngine;

namespace UI
{
    /// <summary>
    /// The simple two-button message box shown before the UI is loaded (network errors at start).
    /// It is not drawn: it keeps its texts and callbacks, and the last one shown is Current, so a
    /// host can read it and press its buttons.
    /// </summary>
    public class SimpleMesBox
    {
        public static SimpleMesBox Current { get; private set; }

        protected string m_TipsText = string.Empty;
        protected string m_OkBtnText = string.Empty;
        protected string m_CancleBtnText = string.Empty;
        protected System.Action m_OkCallBack;
        protected System.Action m_CancleCallBack;

        public string TipsText { get { return m_TipsText; } }
        public string OkBtnText { get { return m_OkBtnText; } }
        public string CancleBtnText { get { return m_CancleBtnText; } }

        /// <summary>A new box is shown at once and replaces the previous one.</summary>
        public SimpleMesBox()
        {
            Current = this;
        }

        public SimpleMesBox SetTipsText(string text)
        {
            m_TipsText = text;
            Debug.Log("SimpleMesBox: " + text);
            return this;
        }

        public SimpleMesBox SetOkBtnText(string text)
        {
            m_OkBtnText = text;
            return this;
        }

        public SimpleMesBox SetCancleBtnText(string text)
        {
            m_CancleBtnText = text;
            return this;
        }

        public SimpleMesBox OkCallBack(System.Action callback)
        {
            m_OkCallBack = callback;
            return this;
        }

        public SimpleMesBox CancleCallBack(System.Action callback)
        {
            m_CancleCallBack = callback;
            return this;
        }

        /// <summary>Closes the box, then runs the ok callback.</summary>
        public void ClickOk()
        {
            Close();
            if (m_OkCallBack != null) m_OkCallBack();
        }

        /// <summary>Closes the box, then runs the cancel callback.</summary>
        public void ClickCancle()
        {
            Close();
            if (m_CancleCallBack != null) m_CancleCallBack();
        }

        protected void Close()
        {
            if (Current == this) Current = null;
        }
    }
}
