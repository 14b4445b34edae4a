/*
 * When the wait elapses, points the action's approach component at the current target with the
 * parsed speed and the action data's distance, and the component then walks the owner in. A null
 * target is passed through as is, and the component's Update then returns false.
 */
using Skill;
using SkillComponents;

namespace SkillCmd
{
	public class SkillCmdCanApproach : SkillCmdBase
	{
		protected SkillCmdDataCanApproach m_data;
        
		public override void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
		{
			base.SetData(action, data);
			m_data = data as SkillCmdDataCanApproach;
		}

		public override ESkillExecuteFuncType GetCmdType()
		{
			return ESkillExecuteFuncType.CanApproach;
		}
		
		public override bool Run()
		{
            if (!base.Run())
            {
                var owner = m_Action.GetOwner();
                var target = m_Action.GetNowTarget();
                var comp = m_Action.GetCmdComp(ESkillCompType.Approach) as SkillCompApproach;
                comp.SetData(owner, target, m_data.fApproachSpeed, m_Action.GetData().distance);
                
                return false;
            }
            return true;
		}
		
		public override void Recovery()
		{
			base.Recovery();
			m_data = null;
		}
	}
}
