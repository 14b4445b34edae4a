/*
 * Render layer that reports no parent panel and ignores quick-find registration of its children.
 */
using UnityEngine;
namespace UI.MUI
{
    public class MLayer : MRenderLayer
    {
        public MLayer()
        {
            m_uiType = (int)UiTypeEnmu.mlayer;
        }
        public override MPanel mParentPanel
        {
            get
            {
                return null;
            }
        }
        public override void RegisterQuickFind(MUIBase child)
        {
        }
    }
}
