/*
 * Container element that only sets its own UI type for a mask container.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.MUI
{
    public class MMaskCon : MImage
    {

        public MMaskCon() 
        {
            m_uiType = (int)UiTypeEnmu.maskcon;
        }
    }

}
