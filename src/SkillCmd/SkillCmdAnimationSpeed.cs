/*
 * Once the wait elapses, passes the owner and a duration to the action's animation-speed
 * component, which then changes playback speed frame by frame on its own.
 */
using Action.SubAction;
using UnityEngine;
using Skill;
using Curve;
using SkillComponents;

namespace SkillCmd
{
	public class SkillCmdAnimationSpeed : SkillCmdBase
	{
		protected SkillCmdDataAnimationSpeed m_data;
		
		public override ESkillExecuteFuncType GetCmdType()
		{
			return ESkillExecuteFuncType.AnimationSpeedChange;
		}
		
		public override void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
		{
			base.SetData(action, data);
			m_data = data as SkillCmdDataAnimationSpeed;
		}
		
		public override bool Run()
		{
			if (!base.Run())
			{
				var owner = m_Action.GetOwner();
				var comp = m_Action.GetCmdComp(ESkillCompType.AnimationSpeed) as SkillCompAnimationSpeed;

                // A curve found for curveID takes priority. With none, the component falls back to
                // a start speed plus acceleration, so the constant values are ignored whenever a
                // curve exists.
                var curve = SkillAniSpeedCurveManage.Instance.GetACByID(m_data.curveID);
                if (curve != null)
                {
                    comp.SetData(owner, m_data.fDuringTime, curve);
                }
                else
                {
                    comp.SetData(owner, m_data.fDuringTime, m_data.fSpeed, m_data.fAspeed);
                }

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
