/*
 * Moves a creature along a gravity arc to a landing point within a given flight time, switching
 * through the jump1 to jump5 clips at times taken from clip lengths. SetData, and SetEndCallBack
 * if wanted, must come before Begin. Begin turns the owner toward the target, computes the phase
 * times and the starting velocity, and plays the take-off clip. Each Run call moves the owner by
 * stepping velocity during flight. During the pre-landing phase it lerps into the landing point
 * instead, and it snaps there on touchdown. Run returns false once the landing clip's time has
 * also passed; End then plays the stand animation and calls the end callback.
 */
using UnityEngine;
using Action.Base;
using Action.Controller;
using System;

namespace Action.SubAction
{
    /// <summary>
    /// 跳跃动作
    /// </summary>
    public class JumpAction : IObjectAction
    {
        private CreatureObject m_Owner;
        protected Vector3 m_vForward;
        private float m_fBeginTime = 0f;
        private float m_fDuration = 0f;
        private float m_flyDuration = 0f;

        #region 动作阶段时间
        private float m_jump2Time = 0f;         //跳跃起飞
        private float m_jump3Time = 0f;         //跳跃飞行
        private float m_jump4Time = 0f;         //跳跃预落地
        private float m_jump4DurTime = 0f;
        private float m_jump5Time = 0f;         //跳跃落地
        private float m_toGroundTime = 0f;      //跳跃刚落地
        #endregion

        private Vector3 m_vStartPos = Vector3.zero;     //跳跃开始位置
        private Vector3 m_toPos = Vector3.zero;         //跳跃落地位置
        private bool m_isOnGround = true;               //是否在地面
        private bool m_isJumpLoop = false;              //是否为飞行动作
        private bool m_isReadyGround = false;           //是否为预落地动作
        private Vector3 m_speed = Vector3.zero;
        private Vector3 m_gravity = Vector3.zero;

        /// <summary>
        /// Static, so the g passed to any instance's SetData changes it for every JumpAction.
        /// </summary>
        public static float m_g = -9.8f;
        /// <summary>
        /// Landing time used when the owner has no jump5 clip.
        /// </summary>
        public static float JUMP_5_DEFALUT_TIME = 0.1f;
        private float tempFlyTime;
        /// <summary>
        /// Time of the last flight step. It starts at m_jump2Time, so the first step covers the
        /// time since take-off.
        /// </summary>
        private float lastFrameTime;

        private float bufferRate;
        private Vector3 bufferTempPos;
        /// <summary>
        /// Last position reached by the flight steps, and the start point of the pre-landing lerp.
        /// </summary>
        private Vector3 flyEndPos;

        private float m_passTime = 0f;
        private float m_flyPassTime = 0f;
        private JumpActionEndCallBack m_endCall;
        private object m_endCallParam;

        public Vector3 ToPos
        {
            get { return m_toPos; }
        }

        //--------------------------------------------------------------
        public string __Type { get { return "_Jump"; } }

        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// The time is the flight duration; Begin divides by it, so it must not be zero.
        /// </summary>
        public void SetData(Vector3 vPos, float time, float g = -9.8f)
        {
            m_toPos = vPos;
            m_flyDuration = time;
            m_g = g;
        }

        public void SetEndCallBack(JumpActionEndCallBack endfunc, object param)
        {
            m_endCall = endfunc;
            m_endCallParam = param;
        }

        /// <summary>
        /// 准备各阶段时间
        /// </summary>
        private void CalcAnimationTime()
        {
            // Example: jump1 0.3, jump2 0.2, flight 1.0, no jump4 clip (0.2 used), jump5 0.5. That
            // gives take-off ends at 0.3, loop at 0.5, touchdown at 1.3, pre-landing at 1.1, and
            // total 1.8.
            m_jump2Time = m_Owner.GetClipLength("jump1");

            m_jump3Time = m_Owner.GetClipLength("jump1") + m_Owner.GetClipLength("jump2");

            m_toGroundTime = m_jump2Time + m_flyDuration;

            m_jump4DurTime = m_Owner.GetClipLength("jump4");
            if (m_jump4DurTime == 0)
            {
                m_jump4DurTime = 0.2f;
            }
            // The pre-landing clip is timed to end exactly at touchdown.
            m_jump4Time = m_toGroundTime - m_jump4DurTime;

            m_jump5Time = m_Owner.GetClipLength("jump5");
            if (m_jump5Time == 0)
            {
                m_jump5Time = JUMP_5_DEFALUT_TIME;
            }
            m_fDuration = m_toGroundTime + m_jump5Time;
            lastFrameTime = m_jump2Time;
        }


        public void Begin()
        {
            m_fBeginTime = Time.time;

            m_vStartPos = m_Owner.GetPosition();
            flyEndPos = m_vStartPos;

            m_vForward = m_toPos - m_vStartPos;
            // Only the horizontal direction is used for facing.
            m_vForward.y = 0;
            m_vForward.Normalize();

            RotateController.Instance.SetObjectForward(m_Owner, m_vForward);

            CalcAnimationTime();

            // Solves h = v*t + g*t*t/2 for v, with h measured from the ground height under the
            // owner. Example: h 2, t 1, g -9.8 gives v = 2 + 4.9 = 6.9.
            float speedY = (m_toPos.y - PhysicsUtil.GetGroundHeight(m_Owner.GetPosition())) / m_flyDuration - 0.5f * m_g * m_flyDuration;
            m_speed = new Vector3((m_toPos.x - m_Owner.GetPosition().x) / m_flyDuration, speedY, (m_toPos.z - m_Owner.GetPosition().z) / m_flyDuration);
            m_gravity = Vector3.zero;

            // 播放起跳动画
            m_Owner.PlayAnimation("jump1", 0.1f, WrapMode.Once, false);
        }

        public Action.Base.EActionCancelType Cancel(IObjectAction action)
        {
            // Another jump is refused with DontCancelAndNoWait; every other action gets
            // DontCancel.
            if (action is JumpAction)
            {
                return EActionCancelType.DontCancelAndNoWait;
            }

            return EActionCancelType.DontCancel;
        }

        public void End()
        {
            ((m_Owner.AnimComp as ActionAnimationComp)).PlayStandAnimation();

            if (m_endCall != null)
            {
                m_endCall(m_Owner, m_endCallParam);
            }
        }

        public void Recover()
        {
            m_Owner = null;
            m_vForward = Vector3.zero;
            m_fBeginTime = 0f;
            m_fDuration = 0f;
            m_flyDuration = 0f;
            m_toGroundTime = 0f;
            m_jump2Time = 0f;
            m_jump3Time = 0f;
            m_jump4Time = 0f;
            m_vStartPos = Vector3.zero;
            m_toPos = Vector3.zero;
            m_isOnGround = true;
            m_isJumpLoop = false;
            m_endCall = null;
            m_endCallParam = null;
        }

        public void Release()
        {
            m_Owner = null;
        }

        public bool Run()
        {
            m_passTime = Time.time - m_fBeginTime;

            if (m_passTime > m_fDuration)
            {
                return false; 
            }

            // Each phase flag makes its clip start only once, even though Run is called every
            // frame.
            if(m_passTime > m_jump2Time)
            {
                if (m_isOnGround)
                {
                    m_isOnGround = false;
                    m_isReadyGround = false;

                    m_Owner.PlayAnimation("jump2", 0.01f, WrapMode.Once,false);
                }
            }

            if (m_passTime > m_jump3Time)
            {
                if (!m_isJumpLoop)
                {
                    m_isJumpLoop = true;

                    m_Owner.PlayAnimation("jump3", 0.01f, WrapMode.Loop, false);
                }

            }

            if (m_passTime >= m_jump4Time)
            {
                if (!m_isReadyGround)
                {
                    m_isReadyGround = true;
                    m_Owner.PlayAnimation("jump4", 0.01f, WrapMode.Once, false);
                }
            }


            // Touchdown places the owner exactly on m_toPos, whatever drift the stepping left.
            if (m_passTime > m_toGroundTime)
            {
                if (!m_isOnGround)
                {
                    m_isOnGround = true;

                    if (m_Owner.GetClipLength("jump5") > 0)
                    {
                        m_Owner.PlayAnimation("jump5", 0.01f, WrapMode.ClampForever,false);
                    }
                    else
                    {
                        m_Owner.PlayAnimation("stand1", 0.01f, WrapMode.Once, false);
                    }
                    m_Owner.SetPosition(m_toPos);
                }
                
            }
            else
            {
                if (m_passTime > m_jump4Time)
                {

                    // The rate goes from 0 to 1 over m_jump4DurTime, blending the last flight
                    // position into the landing point.
                    bufferRate = (m_passTime - m_jump4Time) / m_jump4DurTime;
                    bufferTempPos = Vector3.Lerp(flyEndPos, m_toPos, bufferRate);
                    m_Owner.SetPosition(bufferTempPos);

                }
                else
                {
                    // 计算飞行高度
                    m_flyPassTime = m_passTime - m_jump2Time;
                    if (m_flyPassTime > 0)
                    {
                        tempFlyTime = m_passTime - lastFrameTime;
                        // Gravity's share of velocity grows with time since take-off. Position
                        // then moves by velocity times the frame's elapsed time, so the arc only
                        // approximates the exact curve.
                        m_gravity.y = m_g * m_flyPassTime;
                        m_Owner.SetPosition(m_Owner.GetPosition() + (m_speed+ m_gravity) * tempFlyTime);
                        lastFrameTime = m_passTime;
                        flyEndPos = m_Owner.GetPosition();
                    }
                }
            }

            return true;
        }
    }
}
