/*
 * Binds XML attributes onto MRect properties.
 */
using UnityEngine;
using UI.MUI;

namespace UI.UiCfg
{
	public class RectCfgData : UiCfgData
    {
        public RectCfgData()
        {
            m_objType = typeof(MRect);
        }

    }
}
