/*
 * Once the command's wait has elapsed, plays the configured animation clip on the action's owner
 * with the parsed fade time and wrap mode. Run returns true while waiting and false after playing.
 */
using Skill;

namespace SkillCmd
{
	public class SkillCmdAnimation : SkillCmdBase
	{
		protected SkillCmdDataAnimation m_data;

		public override ESkillExecuteFuncType GetCmdType()
		{
			return ESkillExecuteFuncType.PlayAnimation;
		}
		
		public override void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
		{
			base.SetData(action, data);
			m_data = data as SkillCmdDataAnimation;
		}
		
		public override bool Run()
		{
			if (!base.Run())
			{
				m_Action.GetOwner().PlayAnimation(m_data.sAnimName, m_data.fadeTime, m_data.WrapMode, true);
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
