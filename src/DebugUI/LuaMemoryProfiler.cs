/*
 * Profiler page for Lua memory. The constructor finds its nodes under the "Lua" child of the
 * scroll content. Start shows them and hooks the count field and record button, and Stop hides
 * them, clears the text and unhooks both. Pressing record calls a Lua-side snapshot function with
 * the chosen count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

namespace DebugUI
{
	public class LuaMemoryProfiler :ProfilerBase
	{
		protected GetLuaSnapshot m_LuaSnapshot;
		protected Text m_Text_Lua;
		protected Button m_Record_Button;
		protected GameObject m_RootNode;
		protected InputField m_InputField_MaxCount;
		protected StringBuilder m_StringBuffer = new StringBuilder();
		protected int m_iMaxShowCount = 10;

		public LuaMemoryProfiler(ScrollRect scroll) : base(scroll)
		{
			m_RootNode = m_Scroll_Content.content.gameObject.transform.Find("Lua").gameObject;
			m_InputField_MaxCount = m_RootNode.transform.Find("InputField_MaxCount").gameObject.GetComponent<InputField>();
			m_Text_Lua = m_RootNode.transform.Find("Lua_Text").gameObject.GetComponent<Text>();
			m_Record_Button = m_RootNode.transform.Find("Record_Button").gameObject.GetComponent<Button>();

			m_InputField_MaxCount.text = m_iMaxShowCount.ToString();
		}

		public override void Start()
		{
			base.Start();
			m_RootNode.SetActive(true);
			m_InputField_MaxCount.onEndEdit.AddListener(OnMaxCountChanged);
			m_Record_Button.onClick.AddListener(OnRecord);
		}

		public override void Stop()
		{
			base.Stop();
			m_RootNode.SetActive(false);
			m_Text_Lua.text = string.Empty;
			m_InputField_MaxCount.onEndEdit.RemoveListener(OnMaxCountChanged);
			m_Record_Button.onClick.RemoveListener(OnRecord);
		}

		protected void OnMaxCountChanged(string value)
		{
			// int.Parse throws on empty or non-numeric text, and the previous count stays in
			// place.
			m_iMaxShowCount = int.Parse(value);
		}

		protected void OnRecord()
		{
			if (m_iMaxShowCount <= 0)
				return;

			// The Lua global is looked up only until it is found, then reused.
			if (m_LuaSnapshot == null)
				LuaManager.Instance.Global.Get("__get_lua_snapshot", out m_LuaSnapshot);

			if (m_LuaSnapshot != null)
				m_LuaSnapshot(m_iMaxShowCount);
		}
	}
}
