/*
 * Selectable configuration for MToggle with optional background and check mark image configs, both
 * read as direct child nodes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class ToggleCfgData : SelectableCfgData
    {
        protected ImageCfgData backgroundCfg;
        protected ImageCfgData checkMarkCfg;
        public ToggleCfgData()
        {
            m_objType = typeof(MToggle);
        }
		public override void Init( string cfgID, XmlElement xe)
		{
			base.Init( cfgID, xe);

			XmlElement stateXe = UIUtil.GetFirstElement(xe, "backgroundCfg");
			if (stateXe != null)
			{
				backgroundCfg = new ImageCfgData();
				backgroundCfg.Init(cfgID + "-backgroundCfg", stateXe);
			}

			// Parse checkMarkCfg
			stateXe = UIUtil.GetFirstElement(xe, "checkMarkCfg");
			if (stateXe != null)
			{
				checkMarkCfg = new ImageCfgData();
				checkMarkCfg.Init(cfgID + "-checkMarkCfg", stateXe);
			}
		}

		public override void BindUiPro(MUIBase ui)
		{
			// A non-toggle returns before any binding, including the base one; the parts are bound
			// before the toggle's own settings.
			if (ui == null || !(ui is MToggle))
				return;
			MToggle mToggle = ui as MToggle;

			if (mToggle.mBackground != null)
				mToggle.mBackground.BindUiCfgData(backgroundCfg);
			if (mToggle.mCheckMark != null)
				mToggle.mCheckMark.BindUiCfgData(checkMarkCfg);
			base.BindUiPro(ui);

		}
		
	}


}
