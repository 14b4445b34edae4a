/*
 * Selectable configuration for MSlider with optional configs for the background, fill area, fill
 * image, handle area and handle image, each bound to the matching part of the slider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class SliderCfgData : SelectableCfgData
    {
        protected ImageCfgData backgroundCfg;
        protected RectCfgData fillAreaCfg;
		protected ImageCfgData fillCfg;
		protected RectCfgData handleAreaCfg;
		protected ImageCfgData handleCfg;
		public SliderCfgData()
        {
            m_objType = typeof(MSlider);
        }
		public override void Init( string cfgID, XmlElement xe)
		{
			base.Init( cfgID, xe);

			XmlElement stateXe = UIUtil.GetFirstElement(xe, "backgroundCfg");
			// Parse BackgroundCfg
			if (stateXe != null)
			{
				backgroundCfg = new ImageCfgData();
				backgroundCfg.Init(cfgID + "-backgroundCfg", stateXe);
			}

			stateXe = UIUtil.GetFirstElement(xe, "fillAreaCfg");
			if (stateXe != null)
			{
				fillAreaCfg = new RectCfgData();
				fillAreaCfg.Init(cfgID + "-fillAreaCfg", stateXe);


				// fillCfg lives inside the fillAreaCfg node, so a fill node is read only when a
				// fill area node exists.
				stateXe = UIUtil.GetFirstElement(stateXe, "fillCfg");
				// Parse fillCfg
				if (stateXe != null)
				{
					fillCfg = new ImageCfgData();
					fillCfg.Init(cfgID + "-fillCfg", stateXe);
				}
			}

			stateXe = UIUtil.GetFirstElement(xe, "handleAreaCfg");
			if (stateXe != null)
			{
				handleAreaCfg = new RectCfgData();
				handleAreaCfg.Init(cfgID + "-handleAreaCfg", stateXe);


				// In the same way, handleCfg is read only from inside handleAreaCfg.
				stateXe = UIUtil.GetFirstElement(stateXe, "handleCfg");
				// Parse handleCfg
				if (stateXe != null)
                {
					handleCfg = new ImageCfgData();
					handleCfg.Init(cfgID + "-handleCfg", stateXe);
				}
			}
		}

		public override void BindUiPro(MUIBase ui)
		{
			// Parts are bound first, each only if the slider has it, and the slider's own
			// selectable settings last; a non-slider gets nothing, not even the base binding.
			if (ui == null || !(ui is MSlider))
				return;
			MSlider mSlider = ui as MSlider;

			if (mSlider.mBackground != null)
				mSlider.mBackground.BindUiCfgData(backgroundCfg);
			if (mSlider.mFillArea != null)
				mSlider.mFillArea.BindUiCfgData(fillAreaCfg);
			if (mSlider.mFillImage != null)
				mSlider.mFillImage.BindUiCfgData(fillCfg);
			if (mSlider.mHandleArea != null)
				mSlider.mHandleArea.BindUiCfgData(handleAreaCfg);
			if (mSlider.mHandleImage != null)
				mSlider.mHandleImage.BindUiCfgData(handleCfg);

			base.BindUiPro(ui);

		}
		
	}
}
