/*
 * Holds references to a floating UI, a sprite drawer for drawn elements and an image for a single
 * resource. Each is exposed through a plain get/set property with no further logic.
 */
using UI.UIGUpdate;
using UI.UIRes;
using UnityEngine;
using UnityEngine.UI;
namespace UI.MUI
{
    public class MFloatCon : MCon
    {
        /// <summary>
        /// Serialized link to the floating control; nothing in this class reads it except the
        /// floatUi property.
        /// </summary>
        [SerializeField]
        protected MUIBase m_floatUi;
        /// <summary>
        /// 绘制元素所用显示控件
        /// </summary>
        [SerializeField]
        protected MSpritesDrawer m_drawer = null;//Sprite绘制器
        /// <summary>
        /// 可能用到的单张资源所用显示控件
        /// </summary>
        [SerializeField]
        protected MImage m_sprite = null;//图片
        public MFloatCon()
        {
            m_uiType = (int)UiTypeEnmu.floatcon;
        }
        
        public virtual MSpritesDrawer drawer
        {
            get { return m_drawer; }
            set { m_drawer = value; }
        }
        public virtual MImage sprite
        {
            get { return m_sprite; }
            set { m_sprite = value; }
        }
        public virtual MUIBase floatUi
        {
            get { return m_floatUi; }
            set { m_floatUi = value; }
        }
    }
}
