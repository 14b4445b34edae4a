/*
 * Starts a one-shot timer on pointer down and clears it on pointer up. LongPress is dispatched and
 * longPressed is set only if the timer runs out first, after pressTime seconds (1 by default).
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.UIGUpdate;

    public class LongPressEvtComp : UiEvtCompBase, IPointerDownHandler, IPointerUpHandler
    {
        protected float m_PressTime = 1;
        /// <summary>
        /// 长按时间
        /// </summary>
        public float pressTime
        {
            get { return m_PressTime; }
            // Zero and negative values are ignored.
            set { if (value <= 0) return; m_PressTime = value; }
        }

        public bool runClickFunc = true;
        protected bool m_LongPressed = false;
        public bool longPressed
        {
            get { return m_LongPressed; }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            m_LongPressed = false;
            // DoOnce keys the timer by the DoLongPress delegate of this instance. A second press
            // before release therefore restarts the wait instead of adding a timer, and
            // OnPointerUp clears it through the same delegate.
            IU.gUpdateMgr.DoOnce(pressTime, DoLongPress);
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            IU.gUpdateMgr.ClearUpdateTimer(DoLongPress);
        }
        protected virtual void DoLongPress(TimerHandler timer, object paramList)
        {
            eui.DispatchEvent(UiEvtEnum.LongPress);
            m_LongPressed = true;
        }
    }
}
