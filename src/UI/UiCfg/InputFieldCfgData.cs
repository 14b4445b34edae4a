/*
 * Selectable configuration for MInputField that also reads an optional placeholderCfg child node
 * as a font configuration for the placeholder text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class InputFieldCfgData : SelectableCfgData
    {
		protected FontCfgData placeholderCfg;
        public InputFieldCfgData()
        {
            m_objType = typeof(MInputField);
        }
		public override void Init( string cfgID, XmlElement xe)
		{
			base.Init( cfgID, xe);

			XmlElement stateXe = UIUtil.GetFirstElement(xe, "placeholderCfg");
			if (stateXe != null)
			{
				placeholderCfg = new FontCfgData();
				placeholderCfg.Init(cfgID + "-placeholderCfg", stateXe);
			}

		}

		public override void BindUiPro(MUIBase ui)
		{
			base.BindUiPro(ui);
			if (ui==null || !(ui is MInputField))
				return;
			MInputField mInputField = ui as MInputField;


			// The placeholder is bound after the field's own settings; when the node was absent, a
			// null config is passed.
			if (mInputField.mPlaceholder != null)
				mInputField.mPlaceholder.BindUiCfgData(placeholderCfg);
		}
		
	}


}
