/*
 * Event data for a toggle, holding a flag string, the toggle's UI and optional attached data.
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.UICtrl.ObjPool;
    using UI.MUI;

    public class UiToggleEvtData : UiEvtDataBase
    {
        public string flag;
        public MUIBase mui;

        public object attachData;

        public UiToggleEvtData SetEvtData(UiEvtEnum et, string f, MUIBase toggle, object d = null, bool toParent = false)
        {
            evtType = et;
            flag = f;
            mui = toggle;
            attachData = d;
            dispatchToParent = toParent;
            return this;
        }

        public override void ResetData()
        {
            // A reset leaves the flag as an empty string, not null.
            flag = string.Empty;
            mui = null;
            attachData = null;
            base.ResetData();
        }
        public override void GiveUp()
        {
            // GiveUp drops the references but keeps flag, along with the base evtType.
            mui = null;
            attachData = null;
            base.GiveUp();
        }
    }
}
