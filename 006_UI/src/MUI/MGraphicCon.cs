using UnityEngine;
namespace UI.MUI
{
    public class MGraphicCon : MUIGraphicBase
    {
        public MGraphicCon()
        {
            m_uiType = UIType.GraphicCon;
            // Registered for quick lookup by default.
            m_canBeQuickFound = true;//默认情况下需求注册快速查找
        }
    }
}
