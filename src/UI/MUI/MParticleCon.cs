/*
 * Keeps every Renderer under the container, inactive ones included, at the container's sortOrder.
 * The renderer list is cached until OnChildrenChange clears it and reapplies the order.
 */
using UnityEngine;

namespace UI.MUI
{
    public class MParticleCon : MRenderLayer
    {
        protected bool m_rendererChecked = false;

        protected Renderer[] m_rendererComps = null;

        public MParticleCon()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.particlecon;
            m_canBeQuickFound = true;
        }

        /// <summary>
        /// Searched on first read and reused after that, so renderers added later are missed until
        /// OnChildrenChange runs.
        /// </summary>
        public virtual Renderer[] rendererComps
        {
            get
            {
                if (!m_rendererChecked)
                {
                    m_rendererComps = GetComponentsInChildren<Renderer>(true);
                    m_rendererChecked = true;
                }
                return m_rendererComps;
            }
        }

        public virtual void OnChildrenChange()
        {
            m_rendererChecked = false;
            m_rendererComps = null;
            RefreshRendererOrder();
        }

        protected override void RefreshSelfRendererOrder()
        {
            base.RefreshSelfRendererOrder();
            Renderer[] rs = rendererComps;
            // Nothing to do when there are no child renderers; otherwise each renderer gets the
            // same sortingOrder.
            if (rs == null || rs.Length == 0) return;
            int order = sortOrder;
            for (int i = 0; i < rs.Length; i++) rs[i].sortingOrder = order;
        }
    }
}
