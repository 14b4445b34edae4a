/*
 * Plays a glide along a line for a creature, driven by elapsed time since Begin. The owner jumps
 * from its position up to a hook object placed at the start point, glides with the hook toward the
 * end point at a uniform, accelerating or curve-driven speed, and then drops to the ground point
 * with the landing clips. SetData and optionally SetRes must come before Begin, and
 * CalcAnimationTime turns the three given durations and the clip lengths into phase start times.
 * Run advances the phases with one-shot flags and returns false once the total time is over. Two
 * static delegates supply the per-owner hand offset and the server notice for a verified glide.
 */
using System;
using UnityEngine;
using Action.Base;
using Action.Controller;
namespace Action.SubAction
{
    public class SlipAction : IObjectAction
    {
        private CreatureObject m_Owner = null;

        /// <summary>
        /// Time.time at Begin; Run measures every phase from it.
        /// </summary>
        private float m_fBeginTime = 0;
        private float m_fDuration = 0;
        private float m_fSlipDuration = 0.0f;

        /// <summary>
        /// Phase start times and lengths, all measured from Begin; CalcAnimationTime sets them, and
        /// Run can pull the landing ones earlier when the glide reaches its end early.
        /// </summary>
        private float m_fSlip2Time = 0;//跳的时间
        private float m_fSlip3Time = 0;//下降
        private float m_fSlip3During = 0f;
        private float m_slipFadeDuration = 0f;
        private float m_fSlip4Time = 0;//滑
        private float m_fSlip5Time = 0f;//滑过后落地

        private float m_fSlip5During = 0f;
        private float m_fSlip6Time = 0f;//落地准备
        private float m_fSlip7Time = 0f;//落地

        /// <summary>
        /// The three directions have their vertical part zeroed after normalising, so they stay
        /// horizontal but may be shorter than one.
        /// </summary>
        protected Vector3 m_vJumpForward;
        protected Vector3 m_vSlipForward;
        private Vector3 m_HookForward;
        protected Vector3 m_vLandForward;
        protected Vector3 m_landEffectForward;

        private Vector3 m_vJumpPos = Vector3.zero;
        private Vector3 m_vStartPos = Vector3.zero;
        private Vector3 m_vToPos = Vector3.zero;
        private Vector3 m_vOnGroundPos = Vector3.zero;
        private float m_fJumpDuring = 0;

        private float m_fLandDuring = 0f;

        private int m_SlipID = 0;//json中的key

        private int m_speedType = 0;//速度类型
        private float m_uniformSpeed = 0f;//匀速速度
        private float m_acceleration = 0f;//加速度
        private float m_maxSpeed = 0f;//最大速度
        private int m_slipSpeedCurve = 0;//曲线id

        /// <summary>
        /// Offset in the hook's local space from the hook to the owner's position during the glide;
        /// m_worldHandOffset is that point in world space.
        /// </summary>
        private Vector3  m_handOffset = Vector3.zero;//挂钩离脚高度
        private Vector4 m_worldHandOffset = Vector3.zero;//挂钩离脚世界
        
        private GameObject m_HookGo = null;//虚拟物件

        private bool m_bIsVerify = false;//是服务器否模拟

        private string m_sparkRes = string.Empty; // 火花
        private string m_landRes = string.Empty;//落地声效和特效

        private Effect.EffectObject m_sparkGo = null; // 特效用来检测是否创建的
        private Effect.EffectObject m_windGo = null;
        private Effect.EffectObject m_landGo = null;

        private float m_passTime = 0f;
        //大致流程：
        //1 -起跳 -> 2
        //2 -停 -> 3 
        //3- 滑翔 -> 4
        //4- 下降 -> 准备落地
        //5- 准备落地 -> 落地
        //状态bool
        bool m_isJump2End = false;
        bool m_isSlipFadeEnd = false;
        bool m_isOnSlip = false;
        bool m_isSlipEnd = false;
        bool m_isReadyLand = false;
        bool m_isLandingEnd = false;

        /// <summary>
        /// During the glide this is the hook position, advanced step by step; during the jump and
        /// landing it is the owner position.
        /// </summary>
        private Vector3 tempPos = Vector3.zero;

        private Vector3 tempForward = Vector3.zero;

        float m_jumpPass = 0f;
        float m_jumpRate = 0f;

        float m_slipPass = 0f;

        private float m_slipTempSpeed = 0f;//当前滑行速度

        private float m_slipTempLastSpeed = 0f;//上一次的速度

        /// <summary>
        /// Time covered by the current glide step, and the pass time at the previous step.
        /// </summary>
        private float m_tempSlipTime = 0f;//临时计算的上次差值
        private float m_lastFrameTime = 0f;//上一次的滑行差值

        /// <summary>
        /// Start point of the landing interpolation, fixed when the glide phase ends.
        /// </summary>
        private Vector3 m_vTempSlipEndPos = Vector3.zero;

        public Vector3 ToPos
        {
            get { return m_vToPos; }
        }


        public Vector3 OnGroundPos
        {
            get { return m_vOnGroundPos; }
        }

        public bool IsVerify
        {
            get { return m_bIsVerify; }
            set { m_bIsVerify = value; }
        }

        public int SlipID
        {
            get
            {
                return m_SlipID;
            }
            set
            {
                m_SlipID = value;
            }
        }

        public string __Type
        {
            get
            {
                return "_Slip";
            }
        }

        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
            // Without the delegate the hand offset keeps its previous value, which is zero on a
            // new action.
            if (m_GetOwnerSlipHandOffest != null)
            {
                m_handOffset = m_GetOwnerSlipHandOffest(m_Owner);
            }
        }

        /// <summary>
        /// 设置线状数据
        /// </summary>
        /// <param name="vStartPos">开始位置</param>
        /// <param name="vToPos">滑行结束位置</param>
        /// <param name="vOnGroundPos">落地位置</param>
        /// <param name="fJumpTime">跳跃时间</param>
        /// <param name="fSlipTime">滑行时间</param>
        /// <param name="groundTime">落地时间</param>
        /// <param name="speedType">速度类型 0匀速1加速2曲线</param>
        /// <param name="uniformSpeed">匀速速度</param>
        /// <param name="acceleration">加速速度</param>
        /// <param name="maxSpeed">最大加速速度</param>
        /// <param name="iSlipSpeedCurveID">速度曲线</param>
        public void SetData(
            Vector3 vStartPos, Vector3 vToPos, Vector3 vOnGroundPos,
            float fJumpTime, float fSlipTime, float groundTime,
            int speedType,float uniformSpeed,float acceleration,float maxSpeed,int iSlipSpeedCurveID = 0)
        {

            m_vStartPos = vStartPos;
            m_vToPos = vToPos;
            m_vOnGroundPos = vOnGroundPos;
            m_fJumpDuring = fJumpTime;
            m_fSlipDuration = fSlipTime;
            m_fLandDuring = groundTime;

            m_speedType = speedType;
            m_uniformSpeed = uniformSpeed;
            m_acceleration = acceleration;
            m_maxSpeed = maxSpeed;
            m_slipSpeedCurve = iSlipSpeedCurveID;
        }

        public void SetRes(GameObject hook,string sparkRes, string windRes , string landRes )
        {

            m_HookGo = hook;
            m_sparkRes = sparkRes;
            m_landRes = landRes;
        }

        /// <summary>
        /// Example: a jump time of 1, a glide of 3, a landing of 1, and clip lengths of 0.5 for
        /// jump1, 0.4 for jump2, 0.2 for jump4 and 0.3 for jump5 give Slip2 0.5, Slip3 0.85, a rise
        /// of 0.5, Slip4 1, a fade of 0.15, Slip5 4, a drop of 0.7, Slip6 4.5, Slip7 4.6 and a
        /// total of 5.
        /// </summary>
        void CalcAnimationTime()
        {
            //1虚拟物件和角色开始跳
            //2角色张开嘴巴停一会
            //3. 张口滑翔
            //4. 预备落地
            //5. 落地
            m_fSlip2Time = m_Owner.GetClipLength("jump1");

            // The glide clip starts 0.05 before jump2 ends, but never before jump2 itself starts.
            m_fSlip3Time = m_fSlip2Time + m_Owner.GetClipLength("jump2") - 0.05f;
            if (m_fSlip3Time <= m_fSlip2Time)
            {
                m_fSlip3Time = m_fSlip2Time;
            }

            // The rise to the hook lasts from the end of jump1 to the end of the jump time; a jump
            // time shorter than jump1 gets 0.1 instead.
            m_fSlip3During = m_fJumpDuring - m_fSlip2Time;
            if (m_fSlip3During < 0)
                m_fSlip3During = 0.1f;

            m_fSlip4Time = m_fJumpDuring;
            // The fade into the glide clip starts no later than 0.1 before the glide, but never
            // more than 0.1 before jump2 starts.
            if (m_fSlip3Time - 0.1f > m_fSlip4Time)
            {
                m_fSlip3Time = m_fSlip4Time - 0.1f;
                if (m_fSlip3Time < m_fSlip2Time - 0.1f)
                {
                    m_fSlip3Time = m_fSlip2Time - 0.1f;
                }
            }
            m_slipFadeDuration = m_fSlip4Time - m_fSlip3Time;

            m_fSlip5Time = m_fJumpDuring + m_fSlipDuration;

            // The drop to the ground takes the landing time minus the jump5 clip, so that clip
            // plays out at the end, and is never negative.
            m_fSlip5During = m_fLandDuring - m_Owner.GetClipLength("jump5");
            if (m_fSlip5During < 0)
                m_fSlip5During = 0f;

            m_fSlip6Time = m_fSlip5Time + m_fSlip5During - m_Owner.GetClipLength("jump4");

            m_fSlip7Time = m_fSlip5Time + m_fSlip5During - 0.1f;

            // The total of the three given durations; Run stops when the elapsed time passes it.
            m_fDuration = m_fJumpDuring + m_fSlipDuration + m_fLandDuring;
        }

        public void Begin()
        {
            m_fBeginTime = Time.time;

            // The take-off point is wherever the owner stands at Begin.
            m_vJumpPos = m_Owner.GetPosition();//强制在地上
            m_vJumpForward = (m_vStartPos - m_vJumpPos).normalized;
            m_vJumpForward.y = 0;
            m_vSlipForward = (m_vToPos - m_vStartPos).normalized;
            m_HookForward = m_vSlipForward;
            m_HookForward.y = 0;
            m_vLandForward = (m_vOnGroundPos - m_vToPos).normalized;
            m_vLandForward.y = 0;
            m_landEffectForward = (m_vToPos - m_vOnGroundPos).normalized;
            m_landEffectForward.y = 0;

            //把角色的方向改了
            RotateController.Instance.SetObjectForward(m_Owner, m_vJumpForward);

            m_Owner.PlayAnimation("jump1", 0.1f, WrapMode.Once);
            // Clip lengths are read only now that the owner is known, so the timings depend on the
            // owner's clips.
            CalcAnimationTime();

            // A hook object is created when SetRes supplied none; Recover destroys it either way.
            if (m_HookGo == null)
            {
                 m_HookGo = new GameObject();
            }

            m_HookGo.transform.position = m_vStartPos;
            m_HookGo.transform.forward = m_HookForward;
            // Turns the local hand offset into a world point at the start of the glide; the rise
            // phase aims the owner at this point.
            m_worldHandOffset = m_HookGo.transform.localToWorldMatrix.MultiplyPoint(m_handOffset);

            //通知服务器模拟滑翔
            if (m_bIsVerify)
            {
                if (m_TellServerSlip != null)
                {
                    m_TellServerSlip(m_Owner, m_SlipID, m_vJumpPos ,m_vOnGroundPos, m_fDuration);
                }
            }
        }

        /// <summary>
        /// Speed at a time into the glide. Uniform returns the set speed. Acceleration adds
        /// acceleration times time and caps the result at the maximum, so a speed of 2, an
        /// acceleration of 4 and a maximum of 10 give 8 at 1.5 seconds and 10 at 3. A curve is
        /// sampled at the time, and a missing curve or an unknown type gives 0.
        /// </summary>
        private float GetTempSpeed(float time)
        {
            float speed = 0f;
            if(m_speedType==(int)Trigger.ESlipSpeedType.uniformSpeed)//匀速
            {
                speed = m_uniformSpeed;
            }else if(m_speedType==(int)Trigger.ESlipSpeedType.acceleration)//加速
            {
                speed = m_acceleration * time + m_uniformSpeed;
                if (speed > m_maxSpeed)
                    speed = m_maxSpeed;
            }
            else if (m_speedType == (int)Trigger.ESlipSpeedType.curve)//曲线
            {
                var ac = Curve.SkillAniSpeedCurveManage.Instance.GetACByID(m_slipSpeedCurve);
                if (ac != null)
                {
                    speed = ac.Evaluate(time);
                }
            }

            return speed;
        }

        public bool Run()
        {
            m_passTime = Time.time - m_fBeginTime;



            // Past the total time the glide is over, and the caller is expected to end the action.
            if (m_passTime > m_fDuration)
            {//结束了
                return false;
            }


            // Rise phase: the owner moves from the take-off point to the hook's hand point with an
            // ease-out-sine curve over m_fSlip3During, and turns from the jump direction toward
            // the glide direction.
            if (m_passTime > m_fSlip2Time && m_passTime < m_fSlip4Time)
            {//1.跳的状态

                if (!m_isJump2End)
                {
                    m_isJump2End = true;
                    m_Owner.PlayAnimation("jump2", 0.1f, WrapMode.Once);
                }

                m_jumpPass = m_passTime - m_fSlip2Time;
                if (m_fSlip3During == 0f)
                    m_jumpRate = 1f;
                else
                {
                    m_jumpRate = m_jumpPass / m_fSlip3During;
                    if (m_jumpRate > 1f)
                        m_jumpRate = 1f;
                }

                m_jumpRate = EaseUtils.Instance.GetValue(0f, 1f, m_jumpRate, EEaseType.easeOutSine);
                tempPos = Vector3.Lerp(m_vJumpPos, (Vector3)m_worldHandOffset, m_jumpRate);
                tempForward = Vector3.Lerp(m_vJumpForward, m_vSlipForward, m_jumpRate);
                tempForward.y = 0f;
                m_Owner.SetPosition(tempPos);
                m_Owner.SetForward(tempForward);
            }


            // The glide clip cross-fades in over m_slipFadeDuration, so that it finishes as the
            // glide begins.
            if (m_passTime >= m_fSlip3Time)
            {//2. 开始滑状态
              

                if (!m_isSlipFadeEnd)
                {
                    m_isSlipFadeEnd = true;
                    m_Owner.PlayAnimation("slip", m_slipFadeDuration, WrapMode.Loop);
                }
            }

            if (m_passTime >= m_fSlip4Time && !m_isSlipEnd)
            {//3. 滑翔状态
                

                // The first glide frame puts the hook back at the start point and measures the
                // first step from the glide start.
                if (!m_isOnSlip)
                {
                    m_isOnSlip = true;
                    tempPos = m_vStartPos;
                    m_lastFrameTime = m_fSlip4Time;
                    RotateController.Instance.SetObjectForward(m_Owner, m_vSlipForward);

                }
                
                m_slipPass = m_passTime - m_fSlip4Time;
                if (m_slipPass > 0f)
                {

                    m_slipTempSpeed = GetTempSpeed(m_slipPass);//滑行

                    // A speed of 0, such as from a missing curve, keeps the previous speed so the
                    // glide does not stall.
                    if(m_slipTempSpeed ==0f)
                    {
                        m_slipTempSpeed = m_slipTempLastSpeed;
                    }
                    else
                    {
                        m_slipTempLastSpeed = m_slipTempSpeed;
                    }

                    // The distance is the time since the last frame (the glide start on the first
                    // step) times the speed.
                    m_tempSlipTime = m_passTime - m_lastFrameTime;

                    tempPos += m_tempSlipTime * m_slipTempSpeed * m_vSlipForward;
                    m_HookGo.transform.forward = m_HookForward;
                    m_HookGo.transform.position = tempPos;
                    // The owner follows the hook at the hand offset, turned into world space by
                    // the hook's current transform.
                    m_worldHandOffset = m_HookGo.transform.localToWorldMatrix.MultiplyPoint(m_handOffset);

                    // The spark effect is created once, on the first glide step with a resource
                    // name, and then moved with the hook.
                    if (m_sparkGo == null && !string.IsNullOrEmpty( m_sparkRes))
                    {
                        m_sparkGo = Effect.EffectController.Instance.PlayEffect2(m_sparkRes, Vector3.zero, m_vSlipForward, m_fSlipDuration, null, null, false);
                    }
                    if (m_sparkGo != null)
                    {
                        m_sparkGo.Position = tempPos;
                    }

                    m_Owner.SetPosition(m_worldHandOffset);
                    m_lastFrameTime = m_passTime;

                    // Once the hook passes the end point, the way still to go points back against
                    // the way already covered, so the angle between them jumps past 90 degrees.
                    if (Vector3.Angle(tempPos - m_vStartPos, m_vToPos - tempPos) > 90f)
                    {//滑的达到目标了
                        m_isSlipEnd = true;
                        // The landing now starts at this moment and gets all the time that is
                        // left, so the glide still ends at m_fDuration. Example: a total of 5 and
                        // an arrival at 3.6 give a landing of 1.4 and a drop of 1.1 with a 0.3
                        // jump5 clip.
                        m_fSlip5Time = m_passTime;
                        m_fLandDuring = m_fDuration - m_fSlip5Time;
                        m_fSlip5During = m_fLandDuring - m_Owner.GetClipLength("jump5");
                        if (m_fSlip5During < 0)
                            m_fSlip5During = 0f;

                        m_fSlip6Time = m_fSlip5Time + m_fSlip5During - m_Owner.GetClipLength("jump4");

                        m_fSlip7Time = m_fSlip5Time + m_fSlip5During - 0.1f;

                        m_Owner.PlayAnimation("jump3", 0.2f, WrapMode.Loop);
                        m_vTempSlipEndPos = tempPos + m_handOffset;

                        if(m_HookGo !=null)
                        {
                            GameObject.Destroy(m_HookGo);
                        }
                    }

                }



            }
            // The glide also ends when its time runs out without reaching the end point; unlike
            // the early end, this path turns the owner toward the landing point.
            if (m_passTime >= m_fSlip5Time && !m_isSlipEnd)
            {//4. 下降滑翔
                m_isSlipEnd = true;

                m_Owner.PlayAnimation("jump3", 0.2f, WrapMode.Loop);

                RotateController.Instance.SetObjectForward(m_Owner, m_vLandForward);

                m_vTempSlipEndPos = tempPos + m_handOffset;
            }

            // Landing phase: a straight line from the glide end point to the ground point over
            // m_fSlip5During, followed by the pre-landing and landing clips at their start times.
            if (m_isSlipEnd)
            {
                m_jumpPass = m_passTime - m_fSlip5Time;
                if (m_fSlip5During == 0f)
                    m_jumpRate = 1f;
                else
                {
                    m_jumpRate = m_jumpPass / m_fSlip5During;
                    if (m_jumpRate > 1f)
                        m_jumpRate = 1f;
                }


   
                tempPos = Vector3.Lerp(m_vTempSlipEndPos, m_vOnGroundPos, m_jumpRate);
                m_Owner.SetPosition(tempPos);

                if (m_passTime >= m_fSlip6Time)
                {//5. 落地准备动画
                    if (!m_isReadyLand)
                    {//预备落地状态
                        m_isReadyLand = true;
                        m_Owner.PlayAnimation("jump4", 0.1f, WrapMode.Once);
                    }

                }

                if (m_passTime >= m_fSlip7Time)
                {//完成落地
                    if (!m_isLandingEnd)
                    {
                        m_isLandingEnd = true;
                        m_Owner.PlayAnimation("jump5", 0.1f, WrapMode.Once);

                        if (!string.IsNullOrEmpty( m_landRes))
                        {
                            // The landing effect faces back along the way the owner came, from the
                            // ground point toward the glide end.
                            Effect.EffectController.Instance.PlayEffect2(m_landRes, m_vOnGroundPos, m_landEffectForward, 2f, null, null, false);
                        }

                    }
                }
            }

            return true;
        }

        public void End()
        {
            (m_Owner.AnimComp as ActionAnimationComp).PlayStandAnimation();
        }

        //当被其他action取消的时候对应着怎么处理
        public EActionCancelType Cancel(IObjectAction action)
        {
            // A new glide is refused without waiting; every other action is refused but waits.
            if (action.GetType() == typeof(SlipAction))
            {
                return EActionCancelType.DontCancelAndNoWait;
            }
            return EActionCancelType.DontCancel;
        }

        /// <summary>
        /// Resets the glide data, timings and flags, destroys the hook and releases the effects so
        /// that the action can be reused; the owner stays until Release.
        /// </summary>
        public void Recover()
        {
            m_vStartPos = Vector3.zero;
            m_vToPos = Vector3.zero;
            m_vOnGroundPos = Vector3.zero;
            m_fJumpDuring = 0;
            m_fSlipDuration = 0.0f;
            m_fLandDuring = 0f;
            m_speedType = 0;
            m_uniformSpeed = 0f;
            m_acceleration = 0f;
            m_maxSpeed = 0f;
            m_slipSpeedCurve = 0;

            m_fSlip2Time = 0f;//跳的时间
            m_fSlip3Time = 0f;//下降
            m_fSlip3During = 0f;
            m_fSlip4Time = 0f;//滑
            m_fSlip5Time = 0f;//滑过后落地

            m_fSlip5During = 0f;
            m_fSlip6Time = 0f;//落地准备

            

            m_fDuration = 0f;

            m_passTime = 0f;

            m_isJump2End = false;
            m_isSlipFadeEnd = false;
            m_isOnSlip = false;
            m_isSlipEnd = false;
            m_isReadyLand = false;
            m_isLandingEnd = false;

            m_jumpPass = 0f;
            m_jumpRate = 0f;

            m_slipPass = 0f;
            m_slipTempSpeed = 0f;
            m_slipTempLastSpeed = 0f;
            m_tempSlipTime = 0f;
            m_lastFrameTime = 0f;
            m_vTempSlipEndPos = Vector3.zero;
            tempPos = Vector3.zero;

            if (m_HookGo != null)
            {
                GameObject.Destroy(m_HookGo);
            }
            m_HookGo = null;
            m_sparkRes = string.Empty;
            m_landRes = string.Empty;

            if (m_sparkGo != null)
            {
                m_sparkGo.Release();
            }
            m_sparkGo = null;
            if (m_windGo != null)
            {
                m_windGo.Release();
            }
            m_windGo = null ;
            if (m_landGo != null)
            {
                m_landGo.Release();
            }
            m_landGo = null;
            m_bIsVerify = false;
            m_SlipID = 0;
        }

        public void Release()
        {
            m_Owner = null;
        }

        public delegate  Vector3 GetOwnerSlipHandOffest(CreatureObject co);
        public delegate void TellServerSlip(CreatureObject co, int slipID, Vector3 startPos, Vector3 toPos, float time);

        public static TellServerSlip m_TellServerSlip;
        public static GetOwnerSlipHandOffest m_GetOwnerSlipHandOffest;
    }
}
