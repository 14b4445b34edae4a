/*
 * Interactive UI element that adds nothing beyond its rect type tag.
 */
using UnityEngine;

namespace UI.MUI
{
    public class MRect : MUIInterActiveBase
    {
        public MRect():base()
        {
            m_uiType = (int)UiTypeEnmu.rect;
        }
    }
}
