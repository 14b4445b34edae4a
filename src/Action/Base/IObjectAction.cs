/*
 * Declares the lifecycle and pool key that an ActionPool-managed action exposes, and how it
 * answers a cancel request from another action.
 */
namespace Action.Base
{
    public enum EActionCancelType
    {
        Cancel,
        DontCancel,
        DontCancelAndNoWait
    }

    public interface IObjectAction
    {
        string __Type { get; }
        void Init(CreatureObject owner);
		void Begin();
		bool Run();
        void End();
        void Release();
        void Recover();
        EActionCancelType Cancel(IObjectAction action);
    }
}
