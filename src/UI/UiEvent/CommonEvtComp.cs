/*
 * Turns Unity EventSystem pointer callbacks on this component into UiEvtEnum events for click,
 * enter, exit, down and up. Each one passes the original PointerEventData to TriggerUiEvt. Down
 * and up are not virtual, so subclasses cannot override them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.UiEvent {
	public class CommonEvtComp :UiEvtCompBase, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler,IPointerDownHandler,IPointerUpHandler
	{
		public virtual void OnPointerClick(PointerEventData eventData) {
			TriggerUiEvt(UiEvtEnum.Click, eventData);
		}

		public virtual void OnPointerEnter(PointerEventData eventData) {
			TriggerUiEvt(UiEvtEnum.MouseIn, eventData);
		}

		public virtual void OnPointerExit(PointerEventData eventData) {
			TriggerUiEvt(UiEvtEnum.MouseOut, eventData);
		}

		public void OnPointerDown(PointerEventData eventData) {
			TriggerUiEvt(UiEvtEnum.PointerDown, eventData);
		}

		public void OnPointerUp(PointerEventData eventData) {
			TriggerUiEvt(UiEvtEnum.PointerUp, eventData);
		}
	}



}
