/*
 * Canvas container marked with the panel tab type, findable by quick find, which drops its parent
 * links when exported from the editor.
 */
using UnityEngine;

namespace UI.MUI
{
    public class MPanelTab : MCanvasCon
    {
        public MPanelTab()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.paneltab;
            m_canBeQuickFound = true;
        }

        public override void OnEditorExport()
        {
            base.OnEditorExport();
            m_mParent = null;
            m_parentRender = null;
        }
    }
}
