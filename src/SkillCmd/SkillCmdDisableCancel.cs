/*
 * A command that sets DisableCancel on the action's Interrupt component, only for verified actions
 * and only when base.Run() returns false. For an unverified action, Run always returns false and
 * changes nothing.
 */
using Skill;
using SkillComponents;
using Action.SubAction;

//取消技能不能被打断
namespace SkillCmd
{
    public class SkillCmdDisableCancel:SkillCmdBase
    {
        
        public override ESkillExecuteFuncType GetCmdType()
        {
            return ESkillExecuteFuncType.DisableCancel;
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
                    comp.DisableCancel = true;
                    return false;
                }

                return true;
            }

            return false;
        }


        private bool m_bIsVerify = false;
    }
}
