/*
 * This action throws a hit creature along an arc to a ground point, keeps it lying there, and then
 * plays the get-up animation. Flight ends at tick plus offset, and lying lasts layTick more; Begin
 * fits the get-up clip inside that lying time. Begin also computes the launch velocity so the arc
 * under m_g lands on the target after the flight time. It slows the death animation when the clip
 * is shorter than the flight, and it can restart from where an earlier fly action was cancelled.
 * Cancel hands that position to a following fly action and decides how a death interrupts the
 * flight.
 */
using UnityEngine;

namespace Action.SubAction
{
    /// <summary>
    /// DamageFlyAction 击飞
    /// </summary>
    public class DamageFlyAction : DamageAction
    {
        #region 属性
        /// <summary>
        /// This gravity value is static, so changing it affects every fly action. It is negative
        /// because y points up.
        /// </summary>
        public static float m_g = -9.8f;
        public override string __Type { get { return "_DF"; } }
        private float m_flyTimeOffset = 0.0f;
        private float m_flyTime = 0.0f;
        private float m_layTime = 0.0f;
        private float m_yAngleOffset = 0.0f;
        private bool m_isForceBackToTargetPos = false;
        private Vector3 m_lastCancelPos = Vector3.zero;
        private bool m_isOnGround = true;
        private bool m_isGetUp = false;
        private float m_endAnimationTime = 0.0f;
        private Vector3 m_speed = Vector3.zero;
        private Vector3 m_gravity = Vector3.zero;
        private float m_passTime = 0f;
        private bool m_needGetUp = true;

        private Vector3 flyEndPos;
        private float tempFlyTime;
        private float lastFrameTime;
        private float onGroundPassTime;
        private float onGroundPassRate;
        // 暂时的临时变量
        private Vector3 tempPos;
        /// <summary>
        /// 最后一次Cancel位置
        /// </summary>
        public Vector3 lastCancelPos
        {
            set
            {
                m_lastCancelPos = value;
            }
        }
        #endregion
        public DamageFlyAction()
        {
        }

        /// <summary>
        /// Example: time 0.5, timeOffset 0.1 and layTime 1.0 give a flight time of 0.6, a lie end
        /// of 1.6 and a total duration of 1.6. fHeight is not stored.
        /// </summary>
        public void SetData(bool isLocal, Vector3 vPos, float time, float timeOffset, float layTime, float yAngleOffset, float fHeight, bool isForceBackToTargetPos = false)
        {
            base.SetData(isLocal, vPos, time);
            m_vToPos = vPos;
            m_flyTimeOffset = timeOffset;
            m_flyTime = time + m_flyTimeOffset;
            m_layTime = m_flyTime + layTime;
            m_fDuration = m_layTime;
            m_yAngleOffset = yAngleOffset;
            m_isForceBackToTargetPos = isForceBackToTargetPos;
            m_needGetUp = true;
        }

        /// <summary>
        /// 开始动作
        /// </summary>
        public override void Begin()
        {
            base.Begin();

            // The get-up clip is fitted to end at the total duration. With a 0.4 s clip the lie
            // end moves from 1.6 to 1.2. A 1.5 s clip would give 0.1, which is clamped up to the
            // flight time of 0.6.
            m_endAnimationTime = m_Owner.GetClipLength("getup");
            m_layTime -= m_endAnimationTime;
            if (m_layTime < m_flyTime)
            {
                m_layTime = m_flyTime;
            }
            (m_Owner.AnimComp as ActionAnimationComp).PlayDeathAnimation(true);

            // 计算是否需要播放慢动作或者快动作
            float animationTime = m_Owner.GetClipLength("death");
            // When the death clip is shorter than the flight, for example 0.3 s against 0.6 s, the
            // factor is 0.5 and StartSlow(0.5, 0.6) runs, adding the component first if needed. A
            // factor of 1 or more changes nothing.
            float factor = animationTime / m_flyTime;
            if (factor < 1.0f)
            {
                Logic.Component.SlowAnimComponent slowAnim = m_Owner.GetComponent<Logic.Component.SlowAnimComponent>() as Logic.Component.SlowAnimComponent;
                if (slowAnim == null)
                {
                    slowAnim = m_Owner.AddComponent(
                        Logic.Component.SlowAnimComponent.CompName,
                        Logic.Component.SlowAnimComponent.GetNewComp()) as
                        Logic.Component.SlowAnimComponent;
                }
                slowAnim.StartSlow(factor, m_flyTime);
            }

            m_isOnGround = false;
            m_isGetUp = false;

            // A zero vector means "no cancel position". A real cancel position at exactly zero is
            // therefore treated as none and ignored. The value is cleared after use.
            if (m_lastCancelPos != Vector3.zero)
            {
                m_vStartPos = m_lastCancelPos;
                m_lastCancelPos = Vector3.zero;
            }

            if (m_isForceBackToTargetPos)
            {
                // The creature is turned to face along the horizontal direction from the target
                // back toward the start. Then m_yAngleOffset is added to the y value from
                // GetRotation.
                Vector3 direction = new Vector3(m_vStartPos.x, 0, m_vStartPos.z) - new Vector3(m_vToPos.x, 0, m_vToPos.z);
                m_Owner.SetForward(direction);
                float yAngle = m_Owner.GetRotation().y;
                yAngle += m_yAngleOffset;
                m_Owner.SetYAngle(yAngle);
            }


            m_vToPos.y = PhysicsUtil.GetGroundHeight(m_vToPos);
            // The horizontal speed is distance over time. The vertical speed is chosen so that
            // start.y + vy*T + 0.5*g*T*T equals the ground height at the target. Example: with no
            // height change, T 0.6 and g -9.8, vy is 2.94 m/s and the peak comes at 0.3 s.
            m_speed = new Vector3(
                (m_vToPos.x - m_vStartPos.x) / m_flyTime, 
                (m_vToPos.y - m_vStartPos.y) / m_flyTime - 0.5f * m_g * m_flyTime,
                (m_vToPos.z - m_vStartPos.z) / m_flyTime
                );
            m_gravity = Vector3.zero;

            lastFrameTime = 0.0f;
            tempPos = m_vStartPos;
            flyEndPos = m_vStartPos;
        }

        /// <summary>
        /// 是否结束判定
        /// </summary>
        /// <returns>false 结束动作</returns>
        public override bool Run()
        {
            m_passTime = Time.time - m_fBeginTime;
            if (m_passTime > m_fDuration)
            {
                return false;
            }
            else
            {
                // 起床判定
                if (m_passTime > m_layTime)
                {
                    if (!m_isGetUp)
                    {
                        if (m_needGetUp)
                        {
                            (m_Owner.AnimComp as ActionAnimationComp).PlayReviveAnimation();
                        }
                    }
                    m_isGetUp = true;
                }

                // 飞行过程判定
                if (m_passTime > m_flyTime)
                {
                    // After landing, the creature is moved over 0.2 s from the last flown position
                    // to the target. For example, 0.1 s after landing the rate is 0.5.
                    onGroundPassTime = m_passTime - m_flyTime;
                    onGroundPassRate = onGroundPassTime / 0.2f;
                    if (onGroundPassRate > 1.0f)
                    {
                        onGroundPassRate = 1.0f;
                    }
                    tempPos = Vector3.Lerp(flyEndPos, m_vToPos, onGroundPassRate);
                    m_Owner.SetPosition(tempPos);
                    m_isOnGround = true;
                }
                else
                {
                    // Each frame adds (launch speed + g * total elapsed time) * frame time. This
                    // per-frame step does not land exactly on the target, which is why the 0.2 s
                    // blend after landing is needed.
                    tempFlyTime = m_passTime - lastFrameTime;
                    m_gravity.y = m_g * m_passTime;
                    tempPos += (m_speed + m_gravity) * tempFlyTime;
                    m_Owner.SetPosition(tempPos);

                    lastFrameTime = m_passTime;
                    flyEndPos = m_Owner.GetPosition();
                }
                return true;
            }
        }

        /// <summary>
        /// 结束动作
        /// </summary>
        public override void End()
        {
            base.End();
            m_vToPos.y = PhysicsUtil.GetGroundHeight(m_vToPos);
            m_Owner.SetPosition(m_vToPos);
        }

        public override Action.Base.EActionCancelType Cancel(Action.Base.IObjectAction action)
        {
            // A following fly action starts from this action's current position.
            if (action.GetType() == typeof(DamageFlyAction))
            {
                (action as DamageFlyAction).lastCancelPos = tempPos;
                return Action.Base.EActionCancelType.Cancel;
            }
            else if (action.GetType() == typeof(DieAction))
            {
                // A death always suppresses the get-up animation. During the flight, the death
                // animation is turned off and this action is kept, so the body still lands. After
                // the flight, the death cancels this action.
                m_needGetUp = false;
                if (Time.time - m_fBeginTime <= m_flyTime)
                {
                    (action as DieAction).m_isPlayDeathAni = false;
                }
                else
                {
                    return Action.Base.EActionCancelType.Cancel;
                }
            }
            else if (!m_bisLocal && action.GetType() == typeof(MovementAction))
            {
                return Action.Base.EActionCancelType.Cancel;
            }
            return Action.Base.EActionCancelType.DontCancel;
        }
    }
}
