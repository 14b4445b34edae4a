using UnityEngine;

namespace UI.MUI
{
    /// <summary>
    /// A control with its own render order: its sortOrder is the enclosing layer's plus its
    /// localSortOrder. Hiding it (layerVisible) hides everything inside it.
    /// </summary>
    public class MRenderLayer : MUIInterActiveBase
    {
        public MRenderLayer()
        {
        }

        #region quick find
        /// <summary>
        /// Controls below this layer that ask to be found quickly register here; nothing in this
        /// client looks them up, so none is kept.
        /// </summary>
        public virtual void RegisterQuickFind(MUIBase child)
        {
        }
        #endregion

        #region sort order
        [SerializeField]
        protected int m_localSortOrder = 0;

        public virtual int localSortOrder
        {
            get { return m_localSortOrder; }
            set
            {
                if (m_localSortOrder == value)
                    return;
                m_localSortOrder = value;
                RefreshRendererOrder();
            }
        }

        public virtual int sortOrder
        {
            get
            {
                MRenderLayer pr = parentRender;
                return (pr == null ? 0 : pr.sortOrder) + m_localSortOrder;
            }
        }

        /// <summary>
        /// Applies the sort order to this layer and to every render layer inside it.
        /// </summary>
        public void RefreshRendererOrder()
        {
            MRenderLayer[] layers = GetComponentsInChildren<MRenderLayer>(true);
            for (int i = 0; i < layers.Length; i++)
                layers[i].RefreshSelfRendererOrder();
        }

        protected virtual void RefreshSelfRendererOrder()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            RefreshSelfRendererOrder();
        }
        #endregion

        #region layer visible
        [SerializeField]
        protected bool m_layerVisible = true;

        protected override bool selfLayerVisible { get { return m_layerVisible; } }

        public virtual bool layerVisible
        {
            get { return m_layerVisible; }
            set
            {
                if (m_layerVisible == value)
                    return;
                m_layerVisible = value;
                alphaVisible = value;
                MRenderLayer pr = parentRender;
                RefreshLayerVisible(pr == null || pr.finalLayerVisible);
            }
        }
        #endregion
    }
}
