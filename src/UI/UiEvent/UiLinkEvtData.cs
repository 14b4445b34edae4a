/*
 * Event data for a clicked text link, holding the link's id and text.
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.UICtrl.ObjPool;
    using UI.MUI;

    public class UiLinkEvtData : UiEvtDataBase
    {
        public string linkID;
        public string linkText;

        public UiLinkEvtData SetEvtData(BaseEventData d, string lID, string lText)
        {
            // The type is always link, while dispatchToParent keeps its current value, which is
            // true after a reset.
            evtType = UiEvtEnum.link;
            evtData = d;
            linkID = lID;
            linkText = lText;
            return this;
        }

        public override void ResetData()
        {
            linkID = null;
            linkText = null;
            base.ResetData();
        }
        public override void GiveUp()
        {
            base.GiveUp();
        }
    }
}
