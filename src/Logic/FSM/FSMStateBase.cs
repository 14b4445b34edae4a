/*
 * Abstract base for FSM states. It holds an integer ID, which FSMMachine uses as its table key,
 * and the owning machine, through which subclasses look up other states to return from
 * CheckTransition. Subclasses supply the entry, leave, update and transition logic.
 */
namespace Logic.FSM
{
    public abstract class FSMStateBase : IFSMState
    {
        public FSMStateBase(int iStateID, FSMMachine machine)
        {
            m_iStateID = iStateID;
            m_Machine = machine;
        }

        public int GetStateID()
        {
            return m_iStateID;
        }

        public abstract void EntryAction(IFSMState state);
        public abstract void LeaveAction(IFSMState state);
        public abstract void UpdateAction();
        public abstract FSMStateBase CheckTransition();

        protected FSMStateBase GetFSMState(int state)
        {
            return m_Machine.GetFSMState(state);
        }

        protected FSMMachine m_Machine;
        protected int m_iStateID = 0;
    }
}
