/*
 * Builds an in-game debug overlay from the DebugWindow prefab and keeps it up to date. Init
 * instantiates the prefab once under the info layer and wraps its LogTab, ProfilerTab and Test
 * children in their own view objects. It hands the LogView to LogSystemManager so that incoming
 * log messages reach it, and it subscribes to FPS changes and ping notifications. The open/close
 * button switches between a collapsed state and an expanded state that shows the Log and Profiler
 * tab buttons and opens on the log tab. FPS callbacks also refresh the download counters, and all
 * label text is built in one shared StringBuilder.
 */
#region Imports

using System;
using System.Text;
using Download;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace DebugUI
{
    public class DebugView : CoreSingleton<DebugView>
    {
        /// <summary>
        /// Resources path of the prefab that Init loads; if nothing exists there, Resources.Load
        /// returns null and Init leaves the view unbuilt.
        /// </summary>
        protected const string c_strViewPath = "DebugWindow";
        protected GameObject m_Panel_Main;
        protected Button m_Button_OpenClose;
        protected Button m_Button_Log;
        protected Button m_Button_Profiler;
        /// <summary>
        /// True while expanded. OnOpenOrClose reads it to choose between Expand and Collapse, and
        /// only OpenAndClose writes it.
        /// </summary>
        protected bool m_bIsExpand;
        protected ProfilerView m_ProfilerView;
        protected LogView m_LogView;
        /// <summary>
        /// Records which tab was last chosen through OnShowLog or OnShowProfiler.
        /// </summary>
        protected ViewType m_bShowType;
        protected Text m_Text_FPS;
        protected Text m_Text_Ping;
        protected Text m_Text_Memory;
        protected Text m_Text_MemoryHeap;
        protected Text m_Text_MemoryLua;
        protected Text m_Text_MemoryLuaMax;
        protected Text m_Text_MemoryAndroid;
        protected Text m_Text_MemoryAndroidMax;
        protected int m_iPssMax = -100;
        protected Text m_Text_DownloadRequest;
        protected Text m_Text_DownloadActual;
        /// <summary>
        /// Scratch buffer reused by OnRecvPing and OnFPS. Each use resets Length to 0 before
        /// appending, so no new builder is allocated per label.
        /// </summary>
        protected StringBuilder m_strBuffer = new StringBuilder(1024);
        protected GetLuaMemory m_LuaMemory;
        protected DebugTest m_TestView;

        public DebugView Init()
        {
            // A non-null panel means Init already got past the instantiate step, so a repeat call
            // returns without creating a second overlay or duplicate listeners.
            if (m_Panel_Main != null)
            {
                return this;
            }

            // PingMgr is initialized before the prefab check, so it runs even if the overlay
            // cannot be built.
            PingMgr.Instance.Init();
            var prefab = Resources.Load(c_strViewPath) as GameObject;
            // Without the prefab the panel stays null; Show, Hide, Expand and Collapse all check
            // for that and then do nothing.
            if (prefab == null)
            {
                return this;
            }

            m_Panel_Main = GameObject.Instantiate(prefab, GIU.panelCtrl.GetInfoLayerTf());

            m_LogView = new LogView(m_Panel_Main.transform.Find("LogTab").gameObject);
            // From here on, LogSystemManager.ReceivedLogMsg forwards each received message to this
            // LogView.
            LogSystemManager.Instance.SetLogView(m_LogView);

            m_ProfilerView = new ProfilerView(m_Panel_Main.transform.Find("ProfilerTab").gameObject);

            m_TestView = new DebugTest(m_Panel_Main.transform.Find("Test").gameObject);

            // These lookups use exact child names from the prefab. Transform.Find returns null for
            // a missing name, so renaming a prefab child makes Init throw at the .gameObject
            // access.
            m_Button_OpenClose = m_Panel_Main.transform.Find("OpenCloseButton").gameObject.GetComponent<Button>();
            m_Button_Log = m_Panel_Main.transform.Find("LogButton").gameObject.GetComponent<Button>();
            m_Button_Profiler = m_Panel_Main.transform.Find("ProfilerButton").gameObject.GetComponent<Button>();

            m_Text_FPS = m_Panel_Main.transform.Find("FPS").gameObject.GetComponent<Text>();
            m_Text_Ping = m_Panel_Main.transform.Find("Ping").gameObject.GetComponent<Text>();
            m_Text_Memory = m_Panel_Main.transform.Find("Memory").gameObject.GetComponent<Text>();
            m_Text_MemoryHeap = m_Panel_Main.transform.Find("MemoryHeap").gameObject.GetComponent<Text>();
            m_Text_MemoryLua = m_Panel_Main.transform.Find("MemoryLua").gameObject.GetComponent<Text>();
            m_Text_MemoryLuaMax = m_Panel_Main.transform.Find("MemoryLuaMax").gameObject.GetComponent<Text>();
            m_Text_MemoryAndroid = m_Panel_Main.transform.Find("MemoryAndroid").gameObject.GetComponent<Text>();
            m_Text_MemoryAndroidMax = m_Panel_Main.transform.Find("MemoryAndroidMax").gameObject.GetComponent<Text>();
            m_Text_DownloadRequest = m_Panel_Main.transform.Find("DownloadRequest").gameObject.GetComponent<Text>();
            m_Text_DownloadActual = m_Panel_Main.transform.Find("DownloadActual").gameObject.GetComponent<Text>();

            // Starts collapsed, with the tab buttons hidden, the toggle label set to the open text
            // and both tabs hidden.
            OpenAndClose(false);
            m_LogView.Hide();
            m_ProfilerView.Hide();
            AddListen();

            // The whole overlay is built hidden, so a caller must call Show to make it visible.
            Hide();

            FPSCalculate.Instance.Init();
            // OnFPS now runs on each FPS change and also refreshes the download labels.
            FPSCalculate.AddFpsChanged(OnFPS);
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.RecvPing, OnRecvPing, null);
            // Shows the current ping straight away instead of waiting for the next RecvPing
            // notification.
            OnRecvPing(PingMgr.Instance.Ping, null);
            return this;
        }

        public DebugView Show()
        {
            if (m_Panel_Main != null)
            {
                m_Panel_Main.SetActive(true);
            }

            return this;
        }

        public DebugView Hide()
        {
            if (m_Panel_Main != null)
            {
                m_Panel_Main.SetActive(false);
            }

            return this;
        }

        /// <summary>
        /// Sets the expanded flag and the tab buttons' visibility together so they always agree.
        /// The toggle button's child Text gets the close label when open and the open label when
        /// closed.
        /// </summary>
        protected void OpenAndClose(bool isOpen)
        {
            m_bIsExpand = isOpen;
            m_Button_Log.gameObject.SetActive(isOpen);
            m_Button_Profiler.gameObject.SetActive(isOpen);
            var txt = m_Button_OpenClose.GetComponentInChildren<Text>();
            if (isOpen)
            {
                txt.text = "关闭";
            }
            else
            {
                txt.text = "打开";
            }
        }

        protected void AddListen()
        {
            m_Button_OpenClose.onClick.AddListener(OnOpenOrClose);
            m_Button_Log.onClick.AddListener(OnShowLog);
            m_Button_Profiler.onClick.AddListener(OnShowProfiler);
        }

        protected void OnOpenOrClose()
        {
            if (!m_bIsExpand)
            {
                Expand();
            }
            else
            {
                Collapse();
            }
        }

        protected void Expand()
        {
            if (m_Panel_Main == null)
            {
                return;
            }

            OpenAndClose(true);
            // Expanding always lands on the log tab, whichever tab was shown before collapsing.
            OnShowLog();
        }

        protected void Collapse()
        {
            if (m_Panel_Main == null)
            {
                return;
            }

            OpenAndClose(false);
            m_LogView.Hide();
            m_ProfilerView.Hide();
        }

        /// <summary>
        /// The two tab handlers each leave exactly one of LogView and ProfilerView visible.
        /// </summary>
        protected void OnShowLog()
        {
            m_LogView.Show();
            m_ProfilerView.Hide();
            m_bShowType = ViewType.Log;
        }

        protected void OnShowProfiler()
        {
            m_LogView.Hide();
            m_ProfilerView.Show();
            m_bShowType = ViewType.Profiler;
        }

        protected void OnRecvPing(object value, object param)
        {
            // The notification payload is boxed, and Convert.ToInt32 accepts any convertible
            // numeric type; for example, a long 45 becomes 45 and the label reads Ping:45.
            var ping = System.Convert.ToInt32(value);
            m_strBuffer.Length = 0;
            m_strBuffer.Append("Ping:").Append(ping);
            m_Text_Ping.text = m_strBuffer.ToString();
        }

        protected void OnFPS(int fps)
        {
            m_strBuffer.Length = 0;
            m_strBuffer.Append("FPS:").Append(fps);
            m_Text_FPS.text = m_strBuffer.ToString();
            // Colour bands are: below 10 red, 10 to 29 yellow, 30 and above green. For example, 24
            // gives yellow.
            var color = Color.green;
            if (fps < 10)
            {
                color = Color.red;
            }
            else if (fps < 30)
            {
                color = Color.yellow;
            }

            m_Text_FPS.color = color;
            m_strBuffer.Length = 0;
            // The download totals are divided by 1024*1024 and rounded to three places, so
            // 1,572,864 becomes 1.5 and reads DLR:1.5. They refresh only when an FPS change fires.
            m_strBuffer.Append("DLR:").Append(Math.Round((DownloadGlobal.DownloadRequestSize / (1024.0 * 1024.0)), 3));
            m_Text_DownloadRequest.text = m_strBuffer.ToString();
            m_strBuffer.Length = 0;
            m_strBuffer.Append("DLA:").Append(Math.Round((DownloadGlobal.DownloadActualSize / (1024.0 * 1024.0)), 3));
            m_Text_DownloadActual.text = m_strBuffer.ToString();
        }
    }
}
