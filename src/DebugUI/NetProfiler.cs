/*
 * Profiler page that turns off UIUtil.useZWrite while it is active. Start clears the flag and Stop
 * sets it, each time updating the tab label and refreshing the materials of every UI graphic under
 * the UI root. After Stop the flag is true whatever it was before Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI;
using UI.MUI;

namespace DebugUI
{
	public class NetProfiler : ProfilerBase
	{
		protected Text lblTab;
		public NetProfiler(ScrollRect scroll) : base(scroll)
		{
			lblTab = m_Scroll_Content.transform.parent.Find("Net").Find("Text").GetComponent<Text>();
			RefreshLbl();
		}

		

		protected virtual void RefreshLbl()
		{
			lblTab.text = "深度检测-" + UIUtil.useZWrite;
		}
		public override void Start()
		{
			base.Start();

			if (UIUtil.useZWrite)
			{
				UIUtil.useZWrite = false;
				RefreshLbl();
				RefreshZTest(GIU.screenMgr.GetuiRootNode());
			}
		}

		public override void Stop()
		{
			base.Stop();
			if (!UIUtil.useZWrite)
			{
				UIUtil.useZWrite = true;
				RefreshLbl();
				RefreshZTest(GIU.screenMgr.GetuiRootNode());
			}
		}

		/// <summary>
		/// Depth-first walk over the node and all its descendants.
		/// </summary>
		protected virtual void RefreshZTest(GameObject go)
		{
			if (go == null)
				return;
			var ui = go.GetComponent<MUIGraphicBase>();
			if (ui != null)
			{
				ui.RefreshMaterial();
			}
			for (int index = 0; index < go.transform.childCount; ++index)
			{
				RefreshZTest(go.transform.GetChild(index).gameObject);
			}
		}
	}
}
