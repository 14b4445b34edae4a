/*
 * Scroll view configuration, including its child part nodes, retargeted to MList.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class ListCfgData : ScrollviewCfgData
    {
        public ListCfgData()
        {
            m_objType = typeof(MList);
        }
    }
}
