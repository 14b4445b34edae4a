/*
 * This action slides a hit creature along the ground, from its position at Begin to the target,
 * over the set duration while the injured animation plays. After the time runs out it holds the
 * last pose with the animation frozen for about 0.1 s, then ends by placing the creature on the
 * target.
 */
using UnityEngine;

namespace Action.SubAction
{
	/// <summary>
	/// DamageBeatBackAction 受击动作
	/// </summary>
	public class DamageBeatBackAction : DamageAction
	{
        #region 属性

        public override string __Type{get{ return "_DBB";}}
		/// <summary>
		/// This flag is set while the animation speed is held at 0 during the final hold. End and
		/// Cancel both set the speed back to 1.
		/// </summary>
		protected bool m_bIsFiexd = false;
		#endregion

		/// <summary>
		/// 开始动作
		/// </summary>
		public override void Begin()
		{
			base.Begin();
            (m_Owner.AnimComp as ActionAnimationComp).PlayInjuredAnimation(false);
		}

		/// <summary>
		/// 是否结束判定
		/// </summary>
		/// <returns>false 结束动作</returns>
		public override bool Run()
		{
			// Example with a duration of 0.5: at 0.3 s the rate is 0.6, so the creature sits 60%
			// of the way along the line, with y snapped to the ground. At 0.55 s the rate is above
			// 1, so the animation freezes and Run returns true. After 0.6 s, more than 0.1 s past
			// the end, Run returns false.
			float time = Time.time - m_fBeginTime;
			float rate = time / m_fDuration;
			if (rate > 1.0f)
			{
				if (time - m_fDuration > 0.1f)	//多计入0.1秒 防止最后一帧与落地点偏差
					return false;

				if (!m_bIsFiexd)
				{
					m_bIsFiexd = true;
                    (m_Owner.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(0);
				}
				return true;
			}
			else
			{
				Vector3 vPos = Vector3.Lerp(m_vStartPos,m_vToPos,rate);
                vPos.y = PhysicsUtil.GetGroundHeight(vPos);
				m_Owner.SetPosition(vPos);
				return true;
			}
		}

		/// <summary>
		/// 结束动作
		/// </summary>
		public override void End()
		{
			base.End();
			// End snaps the creature onto the ground at the exact target, so it lands there even
			// if the last Run frame stopped short.
			m_vToPos.y = PhysicsUtil.GetGroundHeight(m_vToPos);
			m_Owner.SetPosition(m_vToPos);
			if (m_bIsFiexd)
			{
                (m_Owner.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(1);
				m_bIsFiexd = false;
			}
		}

        public override Action.Base.EActionCancelType  Cancel(Action.Base.IObjectAction action)
        {
            if (m_bIsFiexd)
            {
                (m_Owner.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(1);
                m_bIsFiexd = false;
            }
            // A damage action, an exact DieAction, or a MovementAction on a non-local hit cancels
            // this action. Every other incoming action returns DontCancel.
            if (action.GetType().IsSubclassOf(typeof(DamageAction)))
            {
                return Action.Base.EActionCancelType.Cancel;
            }
            else if (action.GetType() == typeof(DieAction))
            {
                return Action.Base.EActionCancelType.Cancel;
            }
            else if (!m_bisLocal && action.GetType() == typeof(MovementAction))
            {
                return Action.Base.EActionCancelType.Cancel;
            }
            return Action.Base.EActionCancelType.DontCancel;
        }
    }
}
