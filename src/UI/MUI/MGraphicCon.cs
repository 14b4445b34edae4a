/*
 * Graphic container that only sets its type id and enables quick-find registration.
 */
using UnityEngine;
namespace UI.MUI
{
    public class MGraphicCon : MUIGraphicBase
    {
        public MGraphicCon()
        {
            m_uiType = (int)UiTypeEnmu.graphiccon;
            m_canBeQuickFound = true;//默认情况下需求注册快速查找
        }
    }
}
