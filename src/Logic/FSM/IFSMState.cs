/*
 * Declares a state machine state's enter, leave, update and transition check.
 */
namespace Logic.FSM
{
	public interface IFSMState
	{
		void EntryAction(IFSMState state);
		void LeaveAction(IFSMState state);
		void UpdateAction();
		FSMStateBase CheckTransition();
	}
}
