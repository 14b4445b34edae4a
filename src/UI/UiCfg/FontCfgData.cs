/*
 * Text configuration for MText that, besides the reflected properties, loads a font from the
 * fontUrl attribute.
 */
using UnityEngine;
using System.Xml;
using UI.MUI;
using UI.UIRes;

namespace UI.UiCfg
{
	public class FontCfgData : UiCfgData
	{

		protected Font font;

        public FontCfgData()
        {
            m_objType = typeof(MText);
        }

        public override void Init(string cfgID, XmlElement xe)
        {
            base.Init(cfgID, xe);
            if (xe == null || string.IsNullOrEmpty(cfgID))
                return;

			font = IU.resMgr.GetResObj<Font>(xe.GetAttribute("fontUrl"));

		}

        public override void BindUiPro(MUIBase ui)
        {
			base.BindUiPro(ui);
			if (ui == null || !(ui is MText))
				return;
			MText mText = ui as MText;

			// When no font was loaded, the text keeps its current font.
			if (font != null)
				mText.font = font;
		}



    }
}
