using UnityEngine;
using UnityEngine.UI;
using UI.MUI;

namespace UI.DynDraw
{
	/// <summary>
	/// Text item: a clone of the template MText whose value is the text shown. The text stands in
	/// for the item url, so an empty text hides the widget.
	/// </summary>
	public class DynTxtUiItem : DynUiItemBase
	{
		protected MText m_txt;
		public DynTxtUiItem():base()
		{}

		public override void Init(MText txt, MImage img)
		{
			base.Init(txt, img);
			DoInit(txt);

			m_txt = m_ui as MText;
		}

		public override void SetValue(string value)
		{
			// No resource lookup, unlike SetItemUrl.
			m_ItemUrl = value;
			if (m_txt != null)
			{
				m_txt.text = value;
			}
			RefreshUiPos();
		}

		public override void GiveUp()
		{
			m_txt = null;
			base.GiveUp();
		}
	}
}
