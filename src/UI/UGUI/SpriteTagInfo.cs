/*
 * Holds one inline image from a text tag and its draw rect, animating it through an FAniCtrl when
 * the config marks it as an animation. DoUpdate loads the animation data lazily, starts it at
 * frame 0 looping forever, then steps it, while curSpriteData and CalcCurPos read the current
 * frame.
 */
using UnityEngine;
using UI.UGUI.FAnimation;
using UI.UIRes;

namespace UI.UGUI
{

    /// <summary>
    /// 图片标签信息，如果参数是<img :1 :/>这一种结构
    /// </summary>
    public class SpriteTagInfo
    {
        protected TextImageCfgData m_cfgData = null;
        /// <summary>
        /// 显示位置矩形框
        /// </summary>
        public Rect posRect;
        protected FAniCtrl aniCtrl;

        public virtual TextImageCfgData cfgData
        {
            get { return m_cfgData; }
            set
            {
                if (m_cfgData == value)
                    return;

                m_cfgData = value;
                // Animated images get a controller with no vertices-dirty callback; others draw
                // m_cfgData.spriteData directly.
                if (m_cfgData.isAnimation)
                    aniCtrl = new FAniCtrl(null);
                else
                    aniCtrl = null;
            }
        }
        /// <summary>
        /// 当前时刻图片数据：如果是序列帧动画，则为当前帧
        /// </summary>
        public virtual SpriteData curSpriteData
        {
            get
            {
                if (aniCtrl != null)
                    return aniCtrl.GetCurSpriteData();
                else
                    return m_cfgData.spriteData;
            }
        }
        /// <summary>
        /// 计算当前时刻绘制矩形框：如果是序列帧动画，则为当前帧相应的绘制矩形框
        /// </summary>
        public virtual Rect CalcCurPos(Vector3 pos1,Vector3 pos3)
        {
            // pos3 is the min corner and pos1 the max: pos3 (0,0) and pos1 (20,10) give a 20x10
            // rect, which the controller then narrows to the frame's points.
            posRect.Set(pos3.x, pos3.y, pos1.x - pos3.x, pos1.y - pos3.y);
            if (aniCtrl != null)
                posRect = aniCtrl.CalcCurPos(posRect);

            return posRect;
        }
        public virtual void DoUpdate()
        {
            if (aniCtrl == null) return;
            if (aniCtrl.fAniData == null)
                aniCtrl.fAniData = FAniData.TryGetFAniData(m_cfgData.aniUrl,false);

            // Loop 0 never ends, so this restart runs on the first update or after an outside
            // Stop.
            if(!aniCtrl.isPlay)
            {
                aniCtrl.frameIndex = 0;
                aniCtrl.loop = 0;
                aniCtrl.Play();
            }

            aniCtrl.DoUpdate();
        }
    }
}
