/*
 * Steps a frame-sequence animation over game time, at most one frame per DoUpdate call. Setting
 * fAniData or frameIndex resolves the current FAniFrameData through RefreshFrameIndex and fires
 * the vertices-dirty callback. The getters then expose that frame's sprite, UVs, point offsets and
 * drawing rect. Play stamps the current frame's end time from IU.gameTime, and each later DoUpdate
 * that reaches that time advances the index, handles loop and end, and sets the next end time. The
 * frameChanged, isLoopEnd and isAniEnd flags describe only the most recent DoUpdate call.
 */
using UI.UIRes;
using UnityEngine;

namespace UI.UGUI.FAnimation
{
    public class FAniCtrl
    {
        protected FAniData m_fAniData = null;
        /// <summary>
        /// -1 means no frame; RefreshFrameIndex maps any index outside 0..frameNum-1 to null frame
        /// data.
        /// </summary>
        protected int m_frameIndex = -1;
        protected FAniFrameData m_curFrameData = null;
        /// <summary>
        /// Game time at which the current frame ends; DoUpdate does nothing until IU.gameTime
        /// reaches it.
        /// </summary>
        protected float m_fEndTime = 0;
        protected bool m_isPlay = false;
        protected int m_loop = 1;

        /// <summary>
        /// Completed passes in the current play; Play resets it to 0, and it is compared against
        /// loop only when loop is positive.
        /// </summary>
        protected int m_curLoop = -1;
        protected bool m_frameChanged = false;
        protected bool m_isLoopEnd = false;
        protected bool m_isAniEnd = false;
        /// <summary>
        /// Called by RefreshFrameIndex on every refresh, including when the frame resolves to null.
        /// </summary>
        protected FAniVerticesDirtyFunc m_funcOnVDirty = null;
        public delegate void FAniVerticesDirtyFunc(FAniCtrl aniCtrl);

        public FAniCtrl(FAniVerticesDirtyFunc vDirtyFunc)
        {
            funcOnVDirty = vDirtyFunc;
        }

        /// <summary>
        /// 计算播放时间，是从上个帧结束时刻算起，还是从当前时刻开始算起
        /// </summary>
        public bool isCalcFTimeByNow = false;

        public FAniVerticesDirtyFunc funcOnVDirty
        {
            get
            {
                return m_funcOnVDirty;
            }
            set
            {
                m_funcOnVDirty = value;
            }
        }

        public virtual bool isPlay
        {
            get { return m_isPlay; }
        }
        public virtual void Play()
        {
            m_isPlay = true;
            // The end time comes from the frame already selected, so frameIndex should be set
            // before Play, which does not reset the index; with no current frame the end time is
            // now and the first DoUpdate advances at once.
            m_fEndTime = IU.gameTime;
            m_curLoop = 0;
            if (m_curFrameData != null)
                m_fEndTime += m_curFrameData.duration; 
        }
        public virtual void Stop()
        {
            m_isPlay = false;
        }
        /// <summary>
        /// 循环播放次数（小于等于0时无限循环）
        /// </summary>
        public virtual int loop
        {
            get
            {
                return m_loop;
            }
            set
            {
                m_loop = value;
            }
        }
        public virtual FAniData fAniData
        {
            get { return m_fAniData; }
            set
            {
                if (m_fAniData == value)
                    return;

                m_fAniData = value;
                RefreshFrameIndex();
            }
        }
        /// <summary>
        /// 当前驻留帧
        /// </summary>
        public virtual int frameIndex
        {
            get
            {
                return m_frameIndex;
            }
            set
            {
                if (m_frameIndex == value)
                    return;

                m_frameIndex = value;
                RefreshFrameIndex();
            }
        }
        /// <summary>
        /// 当前帧数据
        /// </summary>
        public virtual FAniFrameData curFrameData
        {
            get { return m_curFrameData; }
            set { m_curFrameData = value; }
        }
        /// <summary>
        /// 刷新当前帧
        /// </summary>
        protected virtual void RefreshFrameIndex()
        {
            // Missing data or an out-of-range index gives null frame data, which CalcCurPos,
            // GetCurFrameUVs and GetCurFramePOffs treat as having no frame.
            if (m_fAniData != null && m_frameIndex >= 0 && m_frameIndex < m_fAniData.frameNum)
                m_curFrameData = m_fAniData.GetFrameData(m_frameIndex);
            else
                m_curFrameData = null;

            if(m_funcOnVDirty != null)
                m_funcOnVDirty(this);
        }
        /// <summary>
        /// 获取当前帧SpriteData
        /// </summary>
        /// <returns></returns>
        public virtual SpriteData GetCurSpriteData()
        {
            if (curFrameData != null)
                return curFrameData.spriteData;
            else
                return null;
        }
        /// <summary>
        /// 按照矩形框大小，计算当前帧最终应该绘制的位置矩形框大小
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public virtual Rect CalcCurPos(Rect rect)
        {
            if (curFrameData == null)
                return rect;

            // Point 0 is the bottom-left (min) corner and point 2 the top-right (max), as fractions of
            // the rect. For example, in a 100x50 rect at (0,0), points (0.1,0.2) and (0.6,0.8)
            // give a rect at (10,10) sized 50x30.
            FAniFramePointData pdBottomLeft = curFrameData.GetPointData(0);
            FAniFramePointData pdTopRight = curFrameData.GetPointData(2);

            // Writes into UIUtil.tRect; Rect is a struct, so the caller receives a copy.
            UIUtil.tRect.Set(
                rect.x + pdBottomLeft.pos.x * rect.width,
                rect.y + pdBottomLeft.pos.y * rect.height,
                rect.width * (pdTopRight.pos.x - pdBottomLeft.pos.x),
                rect.height * (pdTopRight.pos.y - pdBottomLeft.pos.y)
                );

            return UIUtil.tRect;
        }
        /// <summary>
        /// 获取当前帧的UVs
        /// </summary>
        /// <returns></returns>
        public virtual Vector2[] GetCurFrameUVs()
        {
            if (curFrameData == null)
                return null;

            return curFrameData.pointUVs;
        }
        /// <summary>
        /// 获取当前帧的位置偏移基准点
        /// </summary>
        /// <returns></returns>
        public virtual Vector2[] GetCurFramePOffs()
        {
            if (curFrameData == null)
                return null;

            return curFrameData.pointPOffs;
        }
        /// <summary>
        /// 当前帧是否刚刚切换
        /// </summary>
        public virtual bool frameChanged
        {
            get
            {
                return m_frameChanged;
            }
        }
        /// <summary>
        /// 当前帧是否是循环结束帧
        /// </summary>
        public virtual bool isLoopEnd
        {
            get
            {
                return m_isLoopEnd;
            }
        }
        /// <summary>
        /// 当前帧是否是动画结束帧
        /// </summary>
        public virtual bool isAniEnd
        {
            get
            {
                return m_isAniEnd;
            }
        }
        /// <summary>
        /// 更新当前帧
        /// </summary>
        /// <returns></returns>
        public virtual bool DoUpdate()
        {
            // Only one frame is advanced per call, even if several frame durations have passed
            // since the last call.
            if (!isPlay || m_fAniData == null || IU.gameTime < m_fEndTime)
            {
                m_frameChanged = false;
                return false;
            }

            m_frameChanged = true;
            // Increments the field directly rather than through the property, so RefreshFrameIndex
            // is called explicitly below.
            m_frameIndex++;
            m_isLoopEnd = false;
            m_isAniEnd = false;
            // Example with frameNum 3 and loop 2: indices run 0,1,2; reaching 3 makes m_curLoop 1
            // and returns to 0; the next time 3 is reached m_curLoop is 2, so the animation ends.
            if (m_frameIndex >= m_fAniData.frameNum)
            {
                m_isLoopEnd = true;
                if(loop<=0)
                {
                    //循环播放
                    m_frameIndex = 0;
                }
                else
                {
                    m_curLoop++;
                    if(m_curLoop>=loop)
                    {
                        //播放结束
                        m_isAniEnd = true;
                        Stop();
                        // -1 makes RefreshFrameIndex clear the frame data, so the end time below
                        // is left unchanged.
                        m_frameIndex = -1;
                    }
                    else
                    {
                        //继续本次循环
                        m_frameIndex = 0;
                    }
                }
            }

            RefreshFrameIndex();
            // With frames of 0.1 s, an end of 1.0 and an update at 1.05, the next end is 1.1 by
            // default, keeping the sequence on schedule after a late update, or 1.15 when
            // isCalcFTimeByNow is set.
            if (m_curFrameData != null)
                m_fEndTime = (isCalcFTimeByNow ? IU.gameTime : m_fEndTime) + m_curFrameData.duration;

            return true;
        }
    }
}
