/*
 * Holds a creature in place for a duration counted from a begin time the caller supplies. With an
 * animation name it loops that clip; without one it freezes the current animation by setting play
 * speed to 0. Run returns false once the duration passes, or on the first call after FroceEnd. If
 * m_isPlaySkillAnimation is set and there is no name, the next Run plays "injured2" and freezes it
 * 0.2 seconds later. End restores speed and plays the stand animation. Only a DieAction or another
 * NoMoveAction can cancel it.
 */
using UnityEngine;
using Action.Base;

namespace Action.SubAction
{
    /// <summary>
    /// 无移动动作（如受伤，硬直）
    /// </summary>
    public class NoMoveAction : IObjectAction
    {
        protected CreatureObject m_Owner = null;
        private bool m_isPlayDamage = false;
        private float m_duration = 0f;
        private float m_passTime = 0f;
        /// <summary>
        /// Comes from SetData and may be earlier than Begin, in which case part of the duration is
        /// already used up.
        /// </summary>
        private float m_fBeginTime = 0f;
        private string m_aniName;
        private bool m_isWaitFarceEnd = false;

        private float m_lastPlayAniTime = 0f;

        private float m_randomTime = 0f;

        public bool m_isPlaySkillAnimation = false;
        private bool m_isPlaySkillToIdelEnd = false;
        private float m_PlaySkillToIdelTime = 0f;

        /// <summary>
        /// The setter ignores the value.
        /// </summary>
        public bool bIsVerify
        {
            set {}
        }

        public bool isPlayDamage
        {
            get { return m_isPlayDamage; }
        }

        public string __Type { get { return "_NMove"; } }

        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
        }

        public void SetData(float beginTime, float duration, string aniName, bool isPlayDamage = false)
        {
            m_fBeginTime = beginTime;
            m_aniName = aniName;
            m_duration = duration;
            m_isPlayDamage = isPlayDamage;
        }

        public void Begin()
        {
            PlayNoMoveAniamtion();
        }

        public void FroceEnd()
        {
            // Only sets a flag; the action ends on the next Run call.
            m_isWaitFarceEnd = true;
        }

        public bool Run()
        {
            if (m_isWaitFarceEnd)
            {
                m_isWaitFarceEnd = false;
                return false;
            }            

            m_passTime = Time.time - m_fBeginTime;
            // Strict comparison. Example: begin 10 and duration 1.5 make the call at 11.6 return
            // false, while one at exactly 11.5 does not.
            if (m_passTime > m_duration)
            {
                return false;
            }

            if(m_isPlaySkillAnimation)
            {
                m_isPlaySkillAnimation = false;
                if (string.IsNullOrEmpty(m_aniName))
                {
                    m_Owner.PlayAnimation("injured2", 0.2f, WrapMode.Once, false);
                    m_isPlaySkillToIdelEnd = true;
                    m_PlaySkillToIdelTime = m_passTime;
                }
            }
            if (m_isPlaySkillToIdelEnd)
            {
                // 0.2 seconds matches the fade time passed to PlayAnimation for "injured2".
                if(m_passTime- m_PlaySkillToIdelTime>=0.2f)
                {
                    m_isPlaySkillToIdelEnd = false;
                    ((m_Owner.AnimComp as ActionAnimationComp)).SetPlayAnimationSpeed(0);
                }

            }

            return true;
        }

        public void End()
        {
            // Speed is restored only when there is no name, the only case that sets it to 0.
            if (string.IsNullOrEmpty(m_aniName))
            {
                ((m_Owner.AnimComp as ActionAnimationComp)).SetPlayAnimationSpeed(1.0f);
            }
            ((m_Owner.AnimComp as ActionAnimationComp)).PlayStandAnimation();
        }

        public void Recover()
        {
            m_Owner = null;
            m_duration = 0f;
            m_aniName = string.Empty;
            m_isWaitFarceEnd = false;
            m_isPlaySkillAnimation = false;
            m_isPlaySkillToIdelEnd = false;
            m_PlaySkillToIdelTime = 0;
        }

        public void Release()
        {

        }

        public EActionCancelType Cancel(IObjectAction action)
        {
            if (action is DieAction)
            {
                return EActionCancelType.Cancel;
            }

            if (action is NoMoveAction)
            {
                return EActionCancelType.Cancel;
            }

            // Every other action gets DontCancelAndNoWait.
            return EActionCancelType.DontCancelAndNoWait;
        }

        private void PlayNoMoveAniamtion()
        {
            if (string.IsNullOrEmpty(m_aniName))
            {
                // When a skill animation is pending, freezing is left to Run, which freezes only
                // after "injured2" has started.
                if (!m_isPlaySkillAnimation)
                {
                    ((m_Owner.AnimComp as ActionAnimationComp)).SetPlayAnimationSpeed(0);
                }
            }
            else
            {
                m_Owner.PlayAnimation(m_aniName, 0.1f, WrapMode.Loop, false);
            }
        }

        private void CheckPlayAnimation()
        {
            if (m_randomTime == 0)
            {
                m_randomTime = UnityEngine.Random.Range(15f, 30f);
                m_lastPlayAniTime = Time.time;
            }
            else if (Time.time - m_lastPlayAniTime > m_randomTime)
            {
                m_randomTime = UnityEngine.Random.Range(15f, 30f);

                PlayNoMoveAniamtion();
            }
        }
    }
}
