/*
 * Image configuration whose target type is set to MPanel.
 */
using UnityEngine;
using UI.MUI;
using UI.UIRes;


namespace UI.UiCfg
{
	public class PanelCfgData : ImageCfgData
    {
        public PanelCfgData()
        {
            m_objType = typeof(MPanel);
        }
    }
}
