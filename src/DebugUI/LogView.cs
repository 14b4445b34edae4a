/*
 * Collects log messages into an on-screen, scrollable rich-text list with filter toggles. LogItem
 * stores one message, and LogView keeps up to 101 of them in m_ItemList. It renders them newest
 * first into m_StringBuffer, dropping the oldest rendered entries once the text would pass 10,000
 * characters. AddLogData takes in new messages, and UpdateAllText rebuilds the whole text when the
 * error-only or stack setting changes. Changes only set m_TextChange; the timer callback
 * registered in Show copies the buffer into the Text, so many log calls between ticks cost one UI
 * update.
 */
#region Imports

using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Profiling;

#endregion

namespace DebugUI
{
    /// <summary>
    /// Record of one log message; only Number can change, and it starts at 1.
    /// </summary>
    public class LogItem
    {
        private string m_Message;
        private string m_Stack;
        private LogType m_LogType;
        private int m_Number;
        public string Message
        {
            get { return m_Message; }
        }
        public string Stack
        {
            get { return m_Stack; }
        }
        public LogType LogType
        {
            get { return m_LogType; }
        }
        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        public LogItem(string message, string stack, LogType logtype)
        {
            m_Message = message;
            m_Stack = stack;
            m_LogType = logtype;
            m_Number = 1;
        }

        
    }
    public class LogView
    {
        protected GameObject m_Panel_Main;
        protected Button m_Button_Stack;
        protected Button m_Button_Collapse;
        protected Button m_Button_Log;
        protected Button m_Button_Error;
        protected Button m_Button_Clear;
        protected ScrollRect m_Scroll_Content;
        protected Text m_LogText;
        protected bool m_bShowStack;
        protected bool m_bShowCollapse;
        /// <summary>
        /// bShowLog decides whether AddLogData records anything at all. When bShowError is true,
        /// only Error and Exception entries are displayed; when false, every entry is.
        /// </summary>
        protected bool bShowLog = true;
        protected bool bShowError = true;

        /// <summary>
        /// Source for rebuilds: UpdateAllText re-renders from this list, so entries dropped from it
        /// cannot reappear after a filter change.
        /// </summary>
        protected List<LogItem> m_ItemList = new List<LogItem>();
        protected Dictionary<string, int> m_ItemDic = new Dictionary<string, int>();
        protected StringBuilder m_StringBuffer = new StringBuilder();
        /// <summary>
        /// m_StringBuffer holds the rendered text, while m_StringBufferCopy is scratch space for
        /// formatting one entry before it is inserted.
        /// </summary>
        protected StringBuilder m_StringBufferCopy = new StringBuilder();

        public LogView(GameObject rootNode)
        {
            m_Panel_Main = rootNode;
            m_Button_Stack = m_Panel_Main.transform.Find("Stack").gameObject.GetComponent<Button>();
            m_Button_Collapse = m_Panel_Main.transform.Find("Collapse").gameObject.GetComponent<Button>();
            m_Button_Log = m_Panel_Main.transform.Find("Log").gameObject.GetComponent<Button>();
            m_Button_Error = m_Panel_Main.transform.Find("Error").gameObject.GetComponent<Button>();
            m_Button_Clear = m_Panel_Main.transform.Find("Clear").gameObject.GetComponent<Button>();
            m_Scroll_Content = m_Panel_Main.transform.Find("Scroll View").gameObject.GetComponent<ScrollRect>();
            // The log Text sits under the ScrollRect's content, which UpdateLogText resizes to fit
            // the text's preferred height.
            m_LogText = m_Scroll_Content.content.transform.Find("LogText").gameObject.GetComponent<Text>();
            m_LogText.text = string.Empty;
            AddListen();
            // Sets all four button labels from the initial flag values.
            ChangeBtnText();
        }

        private void AddListen()
        {
            m_Button_Stack.onClick.AddListener(OnStackClick);
            m_Button_Collapse.onClick.AddListener(OnCollapseClick);
            m_Button_Log.onClick.AddListener(OnLogClick);
            m_Button_Error.onClick.AddListener(OnErrorClick);
            m_Button_Clear.onClick.AddListener(OnClearClick);
        }

        /// <summary>
        /// Empties the stored items, the rendered text and the size list together. m_ItemSize must
        /// stay aligned with the entries in m_StringBuffer, or the trimming in AddLogText would cut
        /// at the wrong offsets.
        /// </summary>
        private void OnClearClick()
        {
            m_ItemList.Clear();
            m_StringBuffer.Length = 0;
            m_StringBufferCopy.Length = 0;
            m_ItemSize.Clear();
            m_TextChange = true;
        }

        private void OnErrorClick()
        {
            bShowError = !bShowError;
            ChangeErrorBtnText();
            m_ItemDic.Clear();
            UpdateAllText();
        }

        /// <summary>
        /// Rebuilds from scratch, walking m_ItemList from oldest to newest. Because AddLogText
        /// inserts at the front, the newest entry ends up on top. When errors-only is on, only
        /// Error and Exception entries are added; when it is off, every entry is added.
        /// </summary>
        private void UpdateAllText()
        {
            m_StringBuffer.Length = 0;
            m_ItemSize.Clear();
            m_TextChange = true;
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].LogType == LogType.Exception || m_ItemList[i].LogType == LogType.Error)
                {
                    if (bShowError)
                    {
                        AddLogText(m_ItemList[i].Message, m_ItemList[i].Stack, m_ItemList[i].LogType);
                        continue;
                    }
                }

                if (!bShowError)
                {
                    AddLogText(m_ItemList[i].Message, m_ItemList[i].Stack, m_ItemList[i].LogType);
                }
            }
        }

        private void OnLogClick()
        {
            bShowLog = !bShowLog;
            ChangeLogBtnText();
        }

        private void OnCollapseClick()
        {
            m_bShowCollapse = !m_bShowCollapse;
            ChangeCollapseBtnText();
            CheckedCollapse();
        }

        private void CheckedCollapse()
        {
            if (bShowError)
            {
            }
        }

        /// <summary>
        /// Stack traces are built into the rendered text, so toggling them needs a full rebuild.
        /// </summary>
        private void OnStackClick()
        {
            m_bShowStack = !m_bShowStack;
            ChangeStackBtnText();
            UpdateAllText();
        }

        protected void ChangeErrorBtnText()
        {
            var txt = m_Button_Error.GetComponentInChildren<Text>();
            txt.text = bShowError ? "显示错误" : "显示所有";
        }

        protected void ChangeLogBtnText()
        {
            var txt = m_Button_Log.GetComponentInChildren<Text>();
            txt.text = bShowLog ? "开启日志" : "关闭日志";
        }

        protected void ChangeCollapseBtnText()
        {
            var txt = m_Button_Collapse.GetComponentInChildren<Text>();
            txt.text = m_bShowCollapse ? "重复合并" : "关闭合并";
        }

        protected void ChangeStackBtnText()
        {
            var txt = m_Button_Stack.GetComponentInChildren<Text>();
            txt.text = m_bShowStack ? "显示堆栈" : "关闭堆栈";
        }

        protected void ChangeBtnText()
        {
            ChangeErrorBtnText();
            ChangeLogBtnText();
            ChangeCollapseBtnText();
            ChangeStackBtnText();
        }

        /// <summary>
        /// Registers UpdateLogText with CustomTimerController, passing 0.1f, so that queued text
        /// changes reach the UI from that callback.
        /// </summary>
        public void Show()
        {
            m_Panel_Main.SetActive(true);
            CustomTimerController.Instance.AddListener(UpdateLogText, null, 0.1f);
        }

        /// <summary>
        /// Copies the buffer only when something changed since the last tick. It then sets the
        /// content height to the Text's preferred height so the scroll view can reach every line.
        /// </summary>
        private void UpdateLogText(CustomTimer timer, object paramList)
        {
            if (m_TextChange)
            {
                m_LogText.text = m_StringBuffer.ToString();
                m_Scroll_Content.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_LogText.preferredHeight);
                m_TextChange = false;
            }
        }

        public void Hide()
        {
            m_Panel_Main.SetActive(false);
        }

        /// <summary>
        /// Character length of each rendered entry, oldest first, kept parallel to m_StringBuffer,
        /// which stores entries newest first.
        /// </summary>
        List<int> m_ItemSize = new List<int>();
        bool m_TextChange = false;
        protected void AddLogText(string message, string stack, LogType type)
        {
            m_StringBufferCopy.Length = 0;
            // Errors and exceptions are wrapped in red rich-text colour tags and everything else
            // in green. The stack follows a line break only when m_bShowStack is on; otherwise
            // that part is empty.
            m_StringBufferCopy.AppendFormat(type == LogType.Exception || type == LogType.Error ? "<color=#ff0000>{0} \r\n {1}</color>" : "<color=#00ff00>{0} \r\n {1}</color>", message, m_bShowStack ? stack : string.Empty);
            m_ItemSize.Add(m_StringBufferCopy.Length);
            // The oldest entry sits at the end of the buffer, so trimming removes m_ItemSize[0]
            // characters from the end. For example, a 9,800-character buffer plus a 300-character
            // entry gives 10,100, which is over the limit. Dropping a 250-character oldest entry
            // leaves 9,550 + 300 = 9,850, so the loop stops. The Count > 1 test keeps the new
            // entry's own size, added just above, so a single entry longer than the limit is still
            // shown.
            while (m_ItemSize.Count > 1 && m_StringBuffer.Length + m_StringBufferCopy.Length > 10000)
            {
                m_StringBuffer.Remove(m_StringBuffer.Length - m_ItemSize[0], m_ItemSize[0]);
                m_ItemSize.RemoveAt(0);
            }

            // Inserting at index 0 puts the newest message at the top of the view.
            m_StringBuffer.Insert(0, m_StringBufferCopy);
            m_TextChange = true;
        }

        public void AddLogData(string message, string stack, LogType type)
        {
            if (bShowLog)
            {
                // Once the list exceeds 100, the oldest 10 are dropped before adding. At 101 it
                // falls to 91, then 92 after the add, so it never holds more than 101.
                if (m_ItemList.Count > 100)
                {
                    m_ItemList.RemoveRange(0, 10);
                }

                m_ItemList.Add(new LogItem(message, stack, type));
                // Every item is stored regardless of the filter so that a later toggle can show
                // it. It is rendered now only if it passes the current error filter.
                if (!bShowError)
                {
                    AddLogText(message, stack, type);
                }

                if (bShowError)
                {
                    if (type == LogType.Exception || type == LogType.Error)
                    {
                        AddLogText(message, stack, type);
                    }
                }
            }
        }
    }
}
