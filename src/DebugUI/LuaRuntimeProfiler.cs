/*
 * Profiler page that samples Lua runtime reports on a timer. One button toggles checking: starting
 * adds a timer and calls a Lua start function, and ending removes the timer and calls a Lua stop
 * function. Each timer tick fetches a report of up to the chosen count and shows it. The three Lua
 * functions are looked up from globals on first use and cached, and Stop always ends checking
 * before hiding the page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

namespace DebugUI
{
	public class LuaRuntimeProfiler :ProfilerBase
	{
		protected GameObject m_RootNode;
		protected StartLuaSnapShot m_StartLuaSnapShot;
		protected StopLuaSnapShot m_StopLuaSnapShot;
		protected RecordSnapShot m_RecordSnapShot;
		protected int m_iMaxShowCount = 10;

		protected InputField m_InputField_MaxCount;
		protected Text m_Text_LuaRunTime;
		protected InputField m_InputField_IntervalTime;
		protected Button m_Button_StartOrEnd;
		protected CustomTimer m_Timer;
		/// <summary>
		/// True between OnStartCheck and OnEndCheck; decides what the button does next.
		/// </summary>
		protected bool m_bIsCheck;
		/// <summary>
		/// Read only in OnStartCheck, so an edited interval takes effect at the next start.
		/// </summary>
		protected int m_iCheckInterval = 3;
		protected StringBuilder m_StringBuffer = new StringBuilder();
		protected Text m_Text_Button_Start;

		public LuaRuntimeProfiler(ScrollRect scroll):base(scroll)
		{
			m_RootNode = m_Scroll_Content.content.gameObject.transform.Find("LuaRunTime").gameObject;
			m_InputField_MaxCount = m_RootNode.transform.Find("InputField_MaxCount").gameObject.GetComponent<InputField>();
			m_Text_LuaRunTime = m_RootNode.transform.Find("LuaRunTime_Text").gameObject.GetComponent<Text>();
			m_InputField_IntervalTime = m_RootNode.transform.Find("InputField_IntervalTime").gameObject.GetComponent<InputField>();
			m_Button_StartOrEnd = m_RootNode.transform.Find("Button_StartOrEnd").gameObject.GetComponent<Button>();
			m_Text_Button_Start = m_Button_StartOrEnd.gameObject.transform.Find("Text").gameObject.GetComponent<Text>();

			m_InputField_MaxCount.text = m_iMaxShowCount.ToString();
			m_InputField_IntervalTime.text = m_iCheckInterval.ToString();
		}


		public override void Start()
		{
			base.Start();
			m_RootNode.SetActive(true);
			m_InputField_MaxCount.onEndEdit.AddListener(OnMaxCountChanged);
			m_InputField_IntervalTime.onEndEdit.AddListener(OnCheckIntervalChanged);
			m_Button_StartOrEnd.onClick.AddListener(OnStartOrEndCheck);
		}

		public override void Stop()
		{
			base.Stop();
			// Runs even when no check is active, so the Lua stop function is called and the timer
			// field cleared on every Stop.
			OnEndCheck();
			m_RootNode.SetActive(false);
			m_Text_LuaRunTime.text = string.Empty;
			m_InputField_MaxCount.onEndEdit.RemoveListener(OnMaxCountChanged);
			m_InputField_IntervalTime.onEndEdit.RemoveListener(OnCheckIntervalChanged);
			m_Button_StartOrEnd.onClick.RemoveListener(OnStartOrEndCheck);
		}

		protected void OnMaxCountChanged(string value)
		{
			m_iMaxShowCount = int.Parse(value);
		}

		protected void OnCheckIntervalChanged(string value)
		{
			// int.Parse throws on empty or non-numeric text, leaving the old interval.
			m_iCheckInterval = int.Parse(value);
		}

		protected void OnStartOrEndCheck()
		{
			if (m_bIsCheck)
				OnEndCheck();
			else
				OnStartCheck();
		}

		protected void OnStartCheck()
		{
			m_bIsCheck = true;
			m_Timer = CustomTimerController.Instance.AddListener(OnUpdate, null, m_iCheckInterval);

			if (m_StartLuaSnapShot == null)
				LuaManager.Instance.Global.Get("__start_report_lua", out m_StartLuaSnapShot);
			
			if (m_StartLuaSnapShot != null)
				m_StartLuaSnapShot();


			// The button label switches to the stop text while checking; OnEndCheck restores the
			// start text.
			m_Text_Button_Start.text = "停止检测";
		}

		protected void OnEndCheck()
		{
			m_bIsCheck = false;
			CustomTimerController.Instance.RemoveListener(m_Timer);
			m_Timer = null;

			if (m_StopLuaSnapShot == null)
				LuaManager.Instance.Global.Get("__stop_report_lua", out m_StopLuaSnapShot);
			
			if (m_StopLuaSnapShot != null)
				m_StopLuaSnapShot();


			m_Text_Button_Start.text = "开始检测";
		}

		protected void OnUpdate(CustomTimer timer, object param)
		{
			if (m_RecordSnapShot == null)
				LuaManager.Instance.Global.Get("__get_report_lua", out m_RecordSnapShot);

			// Without the Lua report function the tick does nothing.
			if (m_RecordSnapShot == null)
				return;

			m_StringBuffer.Length = 0;
			m_StringBuffer.Append(m_RecordSnapShot(m_iMaxShowCount));

			m_Text_LuaRunTime.text = m_StringBuffer.ToString();

			// Content height is the report text plus the count field plus 30, so the scroll view
			// covers the whole report.
			m_Scroll_Content.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Text_LuaRunTime.preferredHeight + m_InputField_MaxCount.preferredHeight + 30);
		}
	}
}
