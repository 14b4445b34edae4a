/*
 * Sets up the action's move component with the parsed speed once the wait elapses. Until then,
 * every call to Run stops the component's movement.
 */
using Skill;
using SkillComponents;

namespace SkillCmd
{
    public class SkillCmdCanMove : SkillCmdBase
    {
        protected SkillCmdDataCanMove m_data;

        public override ESkillExecuteFuncType GetCmdType()
        {
            return ESkillExecuteFuncType.CanMove;
        }

        public override void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
            m_data = data as SkillCmdDataCanMove;
        }

        public override bool Run()
        {
            if (!base.Run())
            {
                var comp = m_Action.GetCmdComp(ESkillCompType.Move) as SkillCompMove;
                comp.SetData(m_Action.GetOwner(), m_data.fSpeed);
                return false;
            }
            else
            {
                // Runs on each call while waiting, so the owner is held still until the command's
                // time. StopMove does nothing while the component has no owner yet.
                var comp = m_Action.GetCmdComp(ESkillCompType.Move) as SkillCompMove;
                comp.StopMove();
                return true;
            }
        }

        public override void Recovery()
        {
            base.Recovery();
            m_data = null;
        }
    }
}
