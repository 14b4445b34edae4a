/*
 * Launches a projectile through the ammo system once the command's wait has elapsed, homing on the
 * current target when one exists and homing is asked for, otherwise flying to a point worked out
 * from the owner. Run returns true while waiting and false once the shot has fired or been
 * skipped.
 */
using Skill;

namespace SkillCmd
{
	public class SkillCmdAmmo : SkillCmdBase
	{
        /// <summary>
        /// When false, actions that are not verify actions skip the launch but still report the
        /// command as done.
        /// </summary>
        public static bool s_ShowEffect = true;

		protected SkillCmdDataAmmo m_data;

		public override ESkillExecuteFuncType GetCmdType()
		{
			return ESkillExecuteFuncType.PlayAmmo;
		}
		
		public override void SetData(Action.SubAction.SkillAction action, SkillCmdDataBase data)
		{
			base.SetData(action, data);
			m_data = data as SkillCmdDataAmmo;
		}
		
		public override bool Run()
		{
			if (!base.Run())
			{
				if (!m_Action.GetIsVerify() && !s_ShowEffect) return false;
				
				//当前目标存在时才按照目标为参考进行冲撞的判断，否则以方向为参考进行碰撞判定
				if (m_data.bFollowTarget && m_Action.GetNowTarget() != null)
				{
					SkillAmmo.AmmoSystem.Instance.LaunchAmmo(m_Action.GetOwner(), m_Action.GetNowTarget(), m_data.fSpeed, m_data.fASpeed, m_data.sEffectName, m_data.sHitEffectName, m_data.sStartMountID, m_data.sHitMountID);
				}
				else
				{
					//计算方向和目标位置
					var vBaseDir = new UnityEngine.Vector3(1, 0, 0);
					UnityEngine.Vector3 vTargetPos;
					
					// Example with fAngle 90 and fDistance 10: fixed mode turns world +X into
					// (0,0,-1), so the point lands 10 units along -Z from the owner. The other
					// mode yaws the owner's normalized forward by 90 degrees instead.
					if (!m_data.bFixedDirection)
					{
						//以自身方向为参考
						var qDir = UnityEngine.Quaternion.Euler(0, m_data.fAngle, 0);
						vTargetPos = m_Action.GetOwner().GetPosition() + qDir * m_Action.GetOwner().GetForward().normalized * m_data.fDistance;
					}
					else
					{
						//以固定方向为参考
						var vDir = UnityEngine.Quaternion.Euler(0, m_data.fAngle, 0);
						vTargetPos = m_Action.GetOwner().GetPosition() + vDir * vBaseDir * m_data.fDistance;
					}
					
					SkillAmmo.AmmoSystem.Instance.LaunchAmmo(m_Action.GetOwner(), vTargetPos, m_data.fSpeed, m_data.fASpeed, m_data.sEffectName, m_data.sHitEffectName, m_data.sStartMountID);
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
