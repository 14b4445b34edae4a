/*
 * When base.Run() returns false, resets the action's Approach component by passing nulls and zeros
 * to its SetData, then returns false. Unlike the verify-gated commands, it acts for any action.
 */
using SkillComponents;
using Action.SubAction;

namespace SkillCmd
{
    //取消技能的靠近
    public class SkillCmdDontApproach : SkillCmdBase
    {
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.DontApproach;
        }

        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
        }

        public override bool Run()
        {
            if (base.Run() == false)
            {
                SkillCompApproach comp = m_Action.GetCmdComp(ESkillCompType.Approach) as SkillCompApproach;
                comp.SetData(null, null, 0f, 0f);
                return false;
            }

            return true;
        }

    }
}
