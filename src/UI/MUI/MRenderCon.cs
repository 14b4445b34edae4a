/*
 * Canvas container that overrides sorting, so its canvas takes the element's computed sortOrder.
 */
using UnityEngine;

namespace UI.MUI
{
    public class MRenderCon : MCanvasCon
    {
		public MRenderCon()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.mrendercon;
            m_canBeQuickFound = true;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            // Without overrideSorting a nested canvas inherits its parent's order, and the
            // sortingOrder written later would have no effect.
            m_uCanvas.overrideSorting = true;
        }

        public virtual int canvasSortOrder
        {
            get
            {
                return m_uCanvas.sortingOrder;
            }
            set
            {
                m_uCanvas.sortingOrder = value;
            }
        }

        protected override void RefreshSelfRendererOrder()
        {
            base.RefreshSelfRendererOrder();
            // Skipped when no canvas is attached.
            if (m_uCanvas == null) return;
            m_uCanvas.sortingOrder = sortOrder;
        }
    }
}
