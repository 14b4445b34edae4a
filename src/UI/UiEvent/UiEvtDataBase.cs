/*
 * Carries one UI event: its type, source data, the nodes involved, an extra object, whether it
 * bubbles to parents and a stop flag set by StopEvent. SetEvtData returns the instance so calls
 * can be chained. ResetData restores every default, while GiveUp only drops object references.
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.UICtrl.ObjPool;
    using UI.MUI;

    public class UiEvtDataBase : IRecyclable
    {
        public UiEvtDataBase()
        {
            // Calling ResetData here gives a new instance the same defaults as a reset one,
            // including bubbling to parents.
            ResetData();
        }


        protected bool m_isStoped;
        public virtual void StopEvent()
        {
            m_isStoped = true;
        }
        public virtual bool isStoped
        {
            get { return m_isStoped; }
        }

        /// <summary>
        /// UI事件是否传递至父对象，默认为传递
        /// </summary>
        public bool dispatchToParent;
        /// <summary>
        /// UI事件类型
        /// </summary>
        public UiEvtEnum evtType;
        /// <summary>
        /// UI事件来源数据
        /// </summary>
        public BaseEventData evtData;

        /// <summary>
        /// UI事件冒泡时，响应UI事件的主体UI节点
        /// </summary>
        public MUIBase evtUI;

        /// <summary>
        /// UI事件冒泡时，源UI事件派发的节点UI
        /// </summary>
        public MUIBase sourceEvtUI;

        /// <summary>
        /// UI事件类特殊附加对象
        /// </summary>
        public object evtObj;

        /// <summary>
        /// 设置事件响应数据对象身份UI事件类型和参数
        /// </summary>
        public UiEvtDataBase SetEvtData(UiEvtEnum et, object obj = null, bool toParent = true)
        {
            evtType = et;
            evtObj = obj;
            dispatchToParent = toParent;
            return this;
        }

        public virtual void ResetData()
        {
            m_isStoped = false;
            dispatchToParent = true;
            evtType = UiEvtEnum.None;
            evtData = null;
            evtUI = null;
            sourceEvtUI = null;
            evtObj = null;
        }
        public virtual void GiveUp()
        {
            // Unlike ResetData, GiveUp keeps evtType, dispatchToParent and the stop flag.
            evtData = null;
            evtUI = null;
            sourceEvtUI = null;
            evtObj = null;
        }
    }
}
