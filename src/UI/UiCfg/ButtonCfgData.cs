/*
 * Selectable configuration, with text and transition parsing, applied to MButton.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class ButtonCfgData : SelectableCfgData
    {
        public ButtonCfgData()
        {
            m_objType = typeof(MButton);
        }
    }
}
