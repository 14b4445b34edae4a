/*
 * Configuration for MScrollView that, besides its own image properties, parses optional configs
 * for the viewport, the content and both scrollbars, and binds each one to the matching child
 * part.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class ScrollviewCfgData : ImageCfgData
    {
        protected ImageCfgData viewportCfg;
        protected RectCfgData contentCfg;
        protected RectCfgData hScrollbarCfg;
        protected RectCfgData vScrollbarCfg;
        public ScrollviewCfgData()
        {
            m_objType = typeof(MScrollView);
        }
		public override void Init( string cfgID, XmlElement xe)
		{
			base.Init( cfgID, xe);

			// parse Viewport-b ---------Viewport-b
			XmlElement stateXe = UIUtil.GetFirstElement(xe, "viewportCfg");
			if (stateXe != null)
			{
				viewportCfg = new ImageCfgData();
				viewportCfg.Init(cfgID + "-viewportCfg", stateXe);
				// Parse Content
				stateXe = UIUtil.GetFirstElement(stateXe, "contentCfg");
				// contentCfg is read only from inside the viewportCfg node, so content settings
				// need a viewport node around them.
				if (stateXe != null)
				{
					contentCfg = new RectCfgData();
					contentCfg.Init(cfgID + "-contentCfg", stateXe);
				}
				
			}

			// parse Scrollbar-b ---------Scrollbar-b
			stateXe = UIUtil.GetFirstElement(xe, "hScrollbarCfg");
			// Both scrollbars are parsed as rect configs, so only MRect properties are read from
			// those nodes.
			if (stateXe != null)
			{
				hScrollbarCfg = new RectCfgData();
				hScrollbarCfg.Init(cfgID + "-hScrollbarCfg", stateXe);
			}
			stateXe = UIUtil.GetFirstElement(xe, "vScrollbarCfg");
			if (stateXe != null)
			{
				vScrollbarCfg = new RectCfgData();
				vScrollbarCfg.Init(cfgID + "-vScrollbarCfg", stateXe);
			}
		}

		public override void BindUiPro(MUIBase ui)
		{
			// Each part is bound only if the view has it, and the view's own properties are bound
			// last; a non-scroll-view gets nothing.
			if (ui == null || !(ui is MScrollView))
				return;
			MScrollView mScrollView = ui as MScrollView;

			if (mScrollView.mViewport != null)
				mScrollView.mViewport.BindUiCfgData(viewportCfg);
			if (mScrollView.mContent != null)
				mScrollView.mContent.BindUiCfgData(contentCfg);
			if (mScrollView.mHorizontalScrollbar != null)
				mScrollView.mHorizontalScrollbar.BindUiCfgData(hScrollbarCfg);
			if (mScrollView.mVerticalScrollbar != null)
				mScrollView.mVerticalScrollbar.BindUiCfgData(vScrollbarCfg);

			base.BindUiPro(ui);

		}
		
	}
}
