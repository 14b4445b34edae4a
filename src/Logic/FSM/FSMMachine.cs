/*
 * A finite state machine that keeps its states in a table keyed by state ID. States are registered
 * first, and then SetDefaultState picks the start state without running its entry action. On each
 * Update the current state's CheckTransition is asked for a next state. A non-null result switches
 * through TransitionState, which calls LeaveAction on the old state and EntryAction on the new
 * one. Otherwise the current state's UpdateAction runs. EntryState, SetState and SkipState offer
 * more direct switches that run fewer of those hooks.
 */
using System.Collections.Generic;

namespace Logic.FSM
{
    public class FSMMachine
    {
        public FSMMachine()
        {
            m_dStateTble = new Dictionary<int, FSMStateBase>();
        }

        /// <summary>
        /// 注册状态
        /// </summary>
        /// <param name="value"></param>
        public void RegisterState(FSMStateBase value)
        {
            // A duplicate ID is logged and the first registered state is kept.
            if (m_dStateTble.ContainsKey(value.GetStateID()))
            {
                LogSystem.Instance.Log("注册状态机失败:" + value.ToString());
            }
            else
                m_dStateTble[value.GetStateID()] = value;
        }

        public void UnregisterState(FSMStateBase value)
        {
            if (m_dStateTble.ContainsKey(value.GetStateID()))
            {
                m_dStateTble.Remove(value.GetStateID());
            }
        }

        /// <summary>
        /// 设置默认入口状态
        /// </summary>
        /// <param name="iStateID"></param>
        public void SetDefaultState(int iStateID)
        {
            FSMStateBase state = null;
            m_dStateTble.TryGetValue(iStateID, out state);
            // An unknown ID leaves both the default and the current state unchanged. The current
            // state is set without calling EntryAction.
            if (state != null)
            {
                m_DefaultState = state;
                m_CurState = m_DefaultState;
            }
        }

        public void ResetState()
        {
            if (m_DefaultState != null)
            {
                TransitionState(m_DefaultState);
            }
        }

        public void EntryState(int iStateID)
        {
            FSMStateBase state = null;
            m_dStateTble.TryGetValue(iStateID, out state);
            if (state == null)
            {
                // An unknown ID clears the current state. Otherwise only the new state's
                // EntryAction runs, and the previous state's LeaveAction is not called.
                m_CurState = null;
            }
            else
            {
                FSMStateBase prevState = m_CurState;
                m_CurState = state;
                m_CurState.EntryAction(prevState);
            }
        }

        //设置当前状态
        public void SetState(int iStateID)
        {
            FSMStateBase state = null;
            m_dStateTble.TryGetValue(iStateID, out state);
            // Replaces the current state with no Leave or Entry action. An unknown ID sets it to
            // null.
            m_CurState = state;
        }

        //跳过中间条件直接切换状态
        public void SkipState(int iStateID)
        {
            FSMStateBase state = null;
            m_dStateTble.TryGetValue(iStateID, out state);
            // An unknown ID passes null, so the current state gets LeaveAction(null) and the
            // machine ends with no current state.
            TransitionState(state);
        }

        //核心函数，Update中不断检查
        protected void TransitionState(FSMStateBase state)
        {
            // Switching to the state that is already current does nothing, so its hooks do not run
            // again.
            if (m_CurState == null || m_CurState != state)
            {
                if (m_CurState != null)
                {
                    m_CurState.LeaveAction(state);
                }
                if (state != null)
                {
                    // EntryAction gets the old state because m_CurState is overwritten only
                    // afterwards.
                    state.EntryAction(m_CurState);
                }
                m_CurState = state;
            }
        }

        public void Update()
        {
            if (m_CurState != null)
            {
                // In one tick either a transition happens or UpdateAction runs, never both.
                FSMStateBase nextState = m_CurState.CheckTransition();
                if (nextState != null)
                {
                    TransitionState(nextState);
                }
                else
                    m_CurState.UpdateAction();
            }
        }

        public FSMStateBase GetFSMState(int iStateID)
        {
            FSMStateBase state = null;
            m_dStateTble.TryGetValue(iStateID, out state);
            return state;
        }

        public void Destroy()
        {
            m_dStateTble = null;
        }

        protected FSMStateBase m_CurState = null;
        protected FSMStateBase m_DefaultState = null;
        protected Dictionary<int, FSMStateBase> m_dStateTble;
    }
}
