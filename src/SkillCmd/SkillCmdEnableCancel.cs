/*
 * A command that clears DisableCancel on the action's Interrupt component, only for verified
 * actions and only when base.Run() returns false. For an unverified action, Run always returns
 * false and changes nothing.
 */
using Skill;
using SkillComponents;
using Action.SubAction;

//设置技能可以被打断
namespace SkillCmd
{
    public class SkillCmdEnableCancel:SkillCmdBase
    {
        
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.EnableCancel;
        }


        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
            // The verify flag is read once here, and Run uses this copy.
            m_bIsVerify = action.GetIsVerify();
        }


        public override bool Run()
        {
            if(m_bIsVerify)
            {
                if (base.Run() == false)
                {
                    SkillCompInterrupt comp = m_Action.GetCmdComp(ESkillCompType.Interrupt) as SkillCompInterrupt;
                    comp.DisableCancel = false;
                    return false;
                }

                return true;
            }

            return false;
        }

        private bool m_bIsVerify = false;
    }
}
