/*
 * Button that records the last selection state Unity passes to DoStateTransition and, after the
 * base transition has run, notifies an MButton on the same GameObject, which can then read the new
 * state through umState.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.MUI;

namespace UI.UGUI
{
    public class UButton : UnityEngine.UI.Button
    {
        protected SelectionState m_uState = SelectionState.Normal;

        [SerializeField]
        protected MButton m_mButton = null;

        protected override void Awake()
        {
            base.Awake();
            if (m_mButton == null)
                m_mButton = GetComponent<MButton>();
        }

        /// <summary>
        /// Casts by numeric value, so MSelectionState must list its states in the same order as
        /// SelectionState.
        /// </summary>
        public virtual MSelectable.MSelectionState umState { get { return (MSelectable.MSelectionState)m_uState; } }

        protected override void DoStateTransition(UnityEngine.UI.Selectable.SelectionState state, bool instant)
        {
            m_uState = state;
            base.DoStateTransition(m_uState, instant);
            OnMStateChange();
        }

        protected virtual void OnMStateChange()
        {
            if (m_mButton == null)
                return;
            m_mButton.OnMStateChange();
        }
    }
}
