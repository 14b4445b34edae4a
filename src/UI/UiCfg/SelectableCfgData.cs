/*
 * Shared configuration for selectable controls. It reads the transition mode with the data that
 * mode needs, a text state block and an optional text config. These are applied to an MSelectable
 * after the reflected properties.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using UnityEngine.UI;
using UI.MUI;

namespace UI.UiCfg
{
	public class SelectableCfgData : UiCfgData
	{
		protected string uiStr = string.Empty;
		protected StateBlock textState = StateBlock.emptyStateBlock;

		protected Selectable.Transition transition;
		protected ColorBlock colors;
		protected FontCfgData textCfg;

        public override void Init( string cfgID, XmlElement xe)
        {
            base.Init( cfgID, xe);
            if (xe == null || string.IsNullOrEmpty(cfgID))
                return;

			// parse UiStr-b ---------UiStr-b
			if (xe.HasAttribute("transitionNum"))
				transition = (Selectable.Transition)int.Parse(xe.GetAttribute("transitionNum"));
			// transitionNum is the integer value of Unity's Selectable.Transition. Without it the
			// field keeps its default, None, so neither colors nor uiStr is read. Non-numeric text
			// makes int.Parse throw.
			switch (transition)
			{
				case Selectable.Transition.ColorTint:
					colors = ParseColorBlock(UIUtil.GetFirstElement(xe, "colorState"));
					break;
				case Selectable.Transition.SpriteSwap:
					uiStr = GetXmlAttribute(xe, "uiStr");
					break;
				default:
					break;
			}
			textState = ParseStateBlock(UIUtil.GetFirstElement(xe, "textState"));
			// Parse TextConfigData-b++++++++++++++TextConfigData-b
			xe = UIUtil.GetFirstElement(xe, "textCfg");
			if (xe != null)
			{
				textCfg = new FontCfgData();
				textCfg.Init(cfgID + "-textCfg", xe);
			}

        }
		public override void BindUiPro(MUIBase ui)
		{
			if (ui == null || !(ui is MSelectable))
				return;
			MSelectable mSelectable = ui as MSelectable;

			if (mSelectable.mText != null)
				mSelectable.mText.BindUiCfgData(textCfg);

			// Transition settings are written after the reflected properties, so they win where
			// both touch the same property.
			base.BindUiPro(ui);
			mSelectable.transition = transition;
			switch (transition)
			{
				case Selectable.Transition.ColorTint:
					mSelectable.colors = colors;
					break;
				case Selectable.Transition.SpriteSwap:
					// uiStr is null when the element has no uiStr attribute; then the current skin
					// is kept.
					if (uiStr!=null)
						mSelectable.uiSkin = uiStr;
					break;
				default:
					break;
			}
			// -- others --
			mSelectable.textState = textState;
		}


        protected virtual ColorBlock ParseColorBlock(XmlElement xe)
        {
            // Starting from Unity's default block keeps the defaults for anything the node leaves
            // out, such as the fade duration, and keeps the multiplier unless colorMultiplier is
            // given.
            ColorBlock cb = ColorBlock.defaultColorBlock;
            StateBlock sb = ParseStateBlock(xe);
            cb.normalColor = UIUtil.NewColor(sb.normalState);
            cb.highlightedColor = UIUtil.NewColor(sb.highlightedState);
            cb.pressedColor = UIUtil.NewColor(sb.pressedState);
            cb.disabledColor = UIUtil.NewColor(sb.disabledState);
            if (xe != null && xe.HasAttribute("colorMultiplier"))
                cb.colorMultiplier = float.Parse( xe.GetAttribute("colorMultiplier"), CultureInfo.InvariantCulture);
            return cb;
        }

        protected virtual StateBlock ParseStateBlock(XmlElement xe)
        {
            // Each state is null when its attribute, or the whole element, is missing.
            StateBlock sb = StateBlock.emptyStateBlock;
			sb.normalState = GetXmlAttribute(xe, "normal");
			sb.highlightedState = GetXmlAttribute(xe, "highlighted");
			sb.pressedState = GetXmlAttribute(xe, "pressed");
			sb.disabledState = GetXmlAttribute(xe, "disabled");
            return sb;
        }
    }
}
