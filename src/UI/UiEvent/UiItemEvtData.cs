/*
 * Event data for list items, adding the item array and the selected index.
 */
namespace UI.UiEvent
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UI.UICtrl.ObjPool;
    using UI.MUI;

    public class UiItemEvtData : UiEvtDataBase
    {
        public MListItem[] items;
        public int itemIndex;

        /// <summary>
        /// Unlike the base overload, bubbling defaults to false here, and evtObj keeps its current
        /// value.
        /// </summary>
        public virtual UiItemEvtData SetEvtData(UiEvtEnum et, MListItem[] its, int index, bool toParent = false)
        {
            evtType = et;
            items = its;
            itemIndex = index;
            dispatchToParent = toParent;
            return this;
        }

        public override void ResetData()
        {
            items = null;
            // -1 means no item is selected.
            itemIndex = -1;
            base.ResetData();
        }
        public override void GiveUp()
        {
            items = null;
            base.GiveUp();
        }
    }
}
