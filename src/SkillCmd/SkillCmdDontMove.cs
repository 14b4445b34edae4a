/*
 * When base.Run() returns false, stops the action's Move component and then resets its data with
 * null and zero. Unlike the verify-gated commands, it acts for any action.
 */
using SkillComponents;
using Action.SubAction;

namespace SkillCmd
{
    //取消技能的move
    public class SkillCmdDontMove : SkillCmdBase
    {
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.DontMove;
        }

        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
        }

        public override bool Run()
        {
            if (base.Run() == false)
            {
                SkillCompMove comp = m_Action.GetCmdComp(ESkillCompType.Move) as SkillCompMove;
                comp.StopMove();
                comp.SetData(null, 0f);
                return false;
            }

            return true;
        }

    }
}
