/*
 * Abstract base holding a ScrollRect and a started flag, which Start and Stop set and IsStart
 * reports.
 */
using UnityEngine.UI;

namespace DebugUI
{
    public abstract class ProfilerBase
    {
        protected ScrollRect m_Scroll_Content;
        protected bool m_bStart = false;
        public ProfilerBase(ScrollRect scroll)
        {
            m_Scroll_Content = scroll;
        }

        /// <summary>
        /// IsStart reflects only m_bStart, so overrides need to call the base method to keep it
        /// accurate.
        /// </summary>
        public virtual void Start()
        {
            m_bStart = true;
        }

        public bool IsStart()
        {
            return m_bStart;
        }

        public virtual void Stop()
        {
            m_bStart = false;
        }
    }
}
