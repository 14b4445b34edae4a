/*
 * Selectable configuration for MScrollbar with optional configs for its sliding area and its
 * handle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class ScrollbarCfgData : SelectableCfgData
    {
        protected RectCfgData slidingAreaCfg;
        protected ImageCfgData handleCfg;
        public ScrollbarCfgData()
        {
            m_objType = typeof(MScrollbar);
        }
		public override void Init( string cfgID, XmlElement xe)
		{
			base.Init( cfgID, xe);

			XmlElement stateXe = UIUtil.GetFirstElement(xe, "slidingAreaCfg");
			if (stateXe != null)
			{
				slidingAreaCfg = new RectCfgData();
				slidingAreaCfg.Init(cfgID + "-slidingAreaCfg", stateXe);

				// Parse handleCfg
				stateXe = UIUtil.GetFirstElement(stateXe, "handleCfg");
				// handleCfg is looked up inside the slidingAreaCfg node, so a handle node is only
				// read when a sliding area node exists.
				if (stateXe != null)
				{
					handleCfg = new ImageCfgData();
					handleCfg.Init(cfgID + "-handleCfg", stateXe);
				}

			}

		}

		public override void BindUiPro(MUIBase ui)
		{
			// A non-scrollbar returns before any binding, including the base one; child parts are
			// bound before the scrollbar's own settings.
			if (ui == null || !(ui is MScrollbar))
				return;
			MScrollbar mScrollbar = ui as MScrollbar;

			if (mScrollbar.mSlidingArea != null)
				mScrollbar.mSlidingArea.BindUiCfgData(slidingAreaCfg);
			if (mScrollbar.mHandleImage != null)
				mScrollbar.mHandleImage.BindUiCfgData(handleCfg);

			base.BindUiPro(ui);

		}
		
	}


}
