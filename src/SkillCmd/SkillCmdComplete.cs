/*
 * Has no behaviour beyond the shared timer: Run returns true while waiting and false once the
 * parsed execution time has passed.
 */
using Skill;
using SkillComponents;

namespace SkillCmd
{
    public class SkillCmdComplete : SkillCmdBase
	{
		public override ESkillExecuteFuncType GetCmdType()
		{
            return ESkillExecuteFuncType.Complete;
		}

        public override void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
		{
            base.SetData(action, data);
		}


		public override bool Run()
		{
			if (!base.Run())
			{
				return false;
			}
			return true;
		}
	}
}
