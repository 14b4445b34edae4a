/*
 * This action pulls a hit creature along the ground toward a point over the set duration, with y
 * following the ground height. Unlike the beat-back action, it ends as soon as the time runs out,
 * with no hold and no frozen animation.
 */
using UnityEngine;

namespace Action.SubAction
{
	/// <summary>
	/// DamageConvergeAction 收敛
	/// </summary>
	public class DamageConvergeAction : DamageAction
    {
        #region 属性

        public override string __Type { get { return "_DC"; } }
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
            // The rate is elapsed time divided by duration. Once it passes 1, Run returns false
            // and End places the creature.
            float time = Time.time - m_fBeginTime;
            float rate = time / m_fDuration;
            if (rate > 1.0f)
            {
                return false;
            }
            else
            {
                Vector3 vPos = Vector3.Lerp(m_vStartPos, m_vToPos, rate);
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
            // The creature is put on the ground at the exact target, because the last Run frame
            // may have stopped short of it.
            m_vToPos.y = PhysicsUtil.GetGroundHeight(m_vToPos);
            m_Owner.SetPosition(m_vToPos);
        }

        public override Action.Base.EActionCancelType Cancel(Action.Base.IObjectAction action)
        {
            // The cancel rules are the same as for beat-back: damage actions, DieAction, and
            // MovementAction only when the hit is not local.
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
