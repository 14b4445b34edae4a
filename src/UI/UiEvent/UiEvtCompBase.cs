/*
 * TriggerUiEvt forwards an event to the linked MUIInterActiveBase, which SetEUI or serialization
 * can supply.
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.MUI;

    /// <summary>
    /// UI事件派发，关联一个 MUIInterActiveBase 组件，用于派发响应UI事件
    /// </summary>
    public class UiEvtCompBase : MonoBehaviour
    {
        [SerializeField] protected MUIInterActiveBase eui;
        public void SetEUI(MUIInterActiveBase e)
        {
            eui = e;
        }
        protected void TriggerUiEvt(UiEvtEnum evtType, BaseEventData evtData)
        {
            if (null == eui)
            {
                // When none is linked, the component on the same GameObject is looked up and kept;
                // if there is none, the event is dropped.
                eui = GetComponent<MUIInterActiveBase>();
                if (null == eui)
                    return;
            }
            eui.DispatchEvent(evtType, evtData);
        }
    }
}
