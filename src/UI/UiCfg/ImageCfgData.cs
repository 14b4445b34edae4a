/*
 * Binds XML attributes onto MImage properties.
 */
using UnityEngine;
using UI.MUI;
using UI.UIRes;

namespace UI.UiCfg
{
	public class ImageCfgData : UiCfgData
    {
        public ImageCfgData()
        {
            m_objType = typeof(MImage);
        }
    }
}
