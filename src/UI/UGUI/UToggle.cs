/*
 * A UGUI Toggle paired with an optional MToggle on the same object. Clicks and submits flip isOn
 * only when both the toggle and the MToggle are interactable. Each selection-state transition is
 * recorded and forwarded to the MToggle.
 */
using UI.MUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.UGUI
{
    public class UToggle : Toggle
    {
        [SerializeField]protected MToggle m_mToggle;

        protected SelectionState m_uState = SelectionState.Normal;

        protected override void Awake()
        {
            base.Awake();
            // Falls back to the MToggle on this GameObject when none was assigned in the
            // inspector.
            if(m_mToggle == null)
                m_mToggle = GetComponent<MToggle>();
        }

        public virtual MSelectable.MSelectionState umState
        {
            get
            {
                // The cast maps by numeric value, so MSelectionState must keep the same order as
                // SelectionState.
                return (MSelectable.MSelectionState)m_uState;
            }
        }
        protected virtual void TryInternalToggle()
        {
            if (!IsActive() || !IsInteractable())
                return;

            if (m_mToggle != null && !m_mToggle.IsInteractable())
                return;

            isOn = !isOn;
        }
        public override void OnPointerClick(PointerEventData eventData)
        {
            // Only the left mouse button toggles; submit events have no such check.
            if (eventData.button!= PointerEventData.InputButton.Left)
                return;

            TryInternalToggle();
        }
        public override void OnSubmit(BaseEventData eventData)
        {
            TryInternalToggle();
        }
        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            // Stored before the base transition so umState already reports the new state when the
            // MToggle is notified.
            m_uState = state;
            base.DoStateTransition(m_uState, instant);
            OnMStateChange();
        }
        /// <summary>
        /// 响应MUI状态切换
        /// </summary>
        protected virtual void OnMStateChange()
        {
            if (m_mToggle == null)
                return;

            m_mToggle.OnMStateChange();
        }
    }
}
