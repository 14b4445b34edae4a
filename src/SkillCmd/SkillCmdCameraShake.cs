/*
 * Shakes the camera by the parsed X, Y and Z offsets once the wait elapses, but only for verify
 * actions.
 */
using Skill;

namespace SkillCmd
{
	public class SkillCmdCameraShake : SkillCmdBase
	{
		protected SkillCmdDataCameraShake m_data;
		/// <summary>
		/// Captured in SetData. When false, Run returns false at once, so the command counts as
		/// finished without shaking.
		/// </summary>
		private bool m_bIsVerify = false;
		
		public override ESkillExecuteFuncType GetCmdType()
		{
			return ESkillExecuteFuncType.CameraShake;
		}
		
		public override void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
		{
			base.SetData(action, data);
			m_bIsVerify = m_Action.GetIsVerify();
			m_data = data as SkillCmdDataCameraShake;
		}
		
		public override bool Run()
		{
			if (m_bIsVerify)
			{
				if (!base.Run())
				{
					Action.ActionInterface.Instance.CameraShake(m_data.OffsetX, m_data.OffsetY, m_data.OffsetZ, 2.0f);
					return false;
				}
				return true;
			}
			return false;
		}
		
		public override void Recovery()
		{
			base.Recovery();
			m_data = null;
		}
	}
}
