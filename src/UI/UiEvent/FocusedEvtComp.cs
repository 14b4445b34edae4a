/*
 * Polls the attached MInputField each frame and dispatches GetFocused or LossFocused once per
 * change of its focus state. It does nothing if the attached UI is missing or is not an
 * MInputField.
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.MUI;

    public class FocusedEvtComp : UiEvtCompBase 
    {
        protected bool isFocused = false;
        protected virtual void Update()
        {
            if (null == eui || !(eui is MInputField))
                return;
            if ((eui as MInputField).isFocused)
            {
                // The stored flag turns this into an edge trigger, so the event fires once per
                // change and not once per frame.
                if (!isFocused)
                {
                    isFocused = true;
                    TriggerUiEvt(UiEvtEnum.GetFocused, null);
                }
            }
            else
            {
                if (isFocused)
                {
                    isFocused = false;
                    TriggerUiEvt(UiEvtEnum.LossFocused, null);
                }
            }
        }
    }
}
