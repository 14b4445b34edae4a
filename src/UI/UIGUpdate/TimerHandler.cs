/*
 * Holds one timer's state, which GUpdateCtrl fills in and pools: interval, mode, due time,
 * callback and arguments. Clear sets the disposed flag and Reset clears it.
 */
namespace UI.UIGUpdate
{
    using UnityEngine;

    public class TimerHandler
    {
        public float delay;//间隔时间
        public bool repeat;//重复
        public bool userFrame;//使用帧时间
        /// <summary>
        /// The absolute due time, in seconds or in frame count depending on userFrame.
        /// </summary>
        public float exeTime;

        public GUpdateMgr.OnTimerEvent method;//执行函数
        public object args;

        public bool forceRun;//强制运行
        /// <summary>
        /// Set to -1 by Clear; otherwise it caches this timer's position in the owner's key list.
        /// </summary>
        public int listIndex = -1;

        protected bool m_isDisposed = false;
        public TimerHandler()
        {

        }

        public virtual bool isDisposed { get { return m_isDisposed; } }

        public virtual void Reset()
        {
            m_isDisposed = false;
        }

        public void Clear()
        {
            m_isDisposed = true;
            listIndex = -1;
            method = null;
            args = null;
        }
    }
}
