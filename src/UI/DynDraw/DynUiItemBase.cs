/*
 * Items shown by a cloned UI graphic rather than drawn. DoInit clones the template under its
 * parent once. RefreshUiPos runs after show, URL, draw and reset changes, putting the clone at
 * m_Pos when shown with a URL and moving it far aside otherwise. GiveUp disposes the clone.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.MUI;

namespace UI.DynDraw
{
	public class DynUiItemBase : DynItemBase
	{
		protected MUIGraphicBase m_ui;

		public DynUiItemBase():base()
		{}

		protected virtual void DoInit(MUIGraphicBase uiBase)
		{
			if (uiBase == null)
			{
				LogSystem.Instance.LogError("未初始化-HeadUiBase="+this);
				return;
			}
			
			if (m_ui == null)
			{
                m_ui = uiBase.CloneUI(uiBase.transform.parent) as MUIGraphicBase;
			}
			RefreshUiPos();
		}
		protected virtual void RefreshUiPos()
		{
			if (m_ui == null)
				return;
			
			if (IsShow && !string.IsNullOrEmpty(m_ItemUrl))
			{
				m_ui.localPosition = m_Pos;
			}
			else
			{
				m_ui.localPosition = new Vector3(10000,1000,0);
			}
		}
		
		public override bool IsShow
		{
			get
			{
				return base.IsShow;
			}
			set
			{
				base.IsShow = value;
				RefreshUiPos();
			}
		}
		
        public override bool isUiItem
		{
			get
			{
				return true;
			}
		}
		
		public override float rotateAngle
		{
			get
			{
				return base.rotateAngle;
			}
			set
			{
				// Writes straight to m_ui, so rotation can be set only after Init has created the
				// clone.
				m_rotateAngle = value;
				m_ui.localEulerAnglesZ = m_rotateAngle;
			}
		}

		public override void DrawItem(MDrawer drawer, float x, float y)
		{
			SetPos(x , y );
			RefreshUiPos();
		}
		
		public override void SetItemUrl(string url)
		{
			base.SetItemUrl(url);
			// An empty URL leaves the previous skin on the clone; RefreshUiPos then moves it
			// aside.
			if (!string.IsNullOrEmpty(url))
			{
				m_ui.uiSkin = url;
			}
			RefreshUiPos();
		}
		
		public virtual MUIBase ui
		{
			get { return m_ui; }
		}
		
		public override void ResetData()
		{
			base.ResetData();
			RefreshUiPos();
		}
		
		public override void GiveUp()
		{
			if (m_ui != null)
			{
				m_ui.Dispose();
				m_ui = null;
			}
			base.GiveUp();
		}
	}
}
