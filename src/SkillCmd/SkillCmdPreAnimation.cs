/*
 * Plays a lead-in animation for a skill action that asks for one. The animation starts once, on
 * the first Run where base.Run() returns false. Once start time plus execute time plus duration is
 * reached, the command calls PreAnimationCmdEnd on the action and returns false. It returns true
 * while waiting.
 */
using System;
using UnityEngine;
using Action;
using Action.SubAction;


//前置动画
namespace SkillCmd
{
    public class SkillCmdDataPreAnimation : SkillCmdDataBase
    {
        public static SkillCmdDataPreAnimation GetData(string[] param)
        {
            SkillCmdDataPreAnimation data = new SkillCmdDataPreAnimation();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.sAnimName = param[1];
            // A value of 1 plays the animation once, and any other integer loops it.
            if (Convert.ToInt32(param[2]) == 1)
                data.WrapMode = WrapMode.Once;
            else
                data.WrapMode = WrapMode.Loop;
            data.fDuration = Convert.ToSingle(param[3]);
            return data;
        }

        public string sAnimName = "";
        public WrapMode WrapMode = WrapMode.Loop;
        public float fDuration = 0;
    }
    public class SkillCmdPreAnimation : SkillCmdBase
    {
        protected SkillCmdDataPreAnimation m_data;
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.PreAnimation;
        }
        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
            m_data = data as SkillCmdDataPreAnimation;
            // Resetting the flag lets the animation play again after new data.
            m_bPlayedAni = false;
        }


        public override bool Run()
        {
            // When the action needs no lead-in, Run returns false without calling base.Run() or
            // ending the lead-in.
            if (!m_Action.m_needPreAni)
            {
                return false;
            }
            if (base.Run() == false)
            {
                if (m_bPlayedAni == false)
                {
                    m_Action.GetOwner().PlayAnimation(m_data.sAnimName, 0.1f, m_data.WrapMode);
                    m_bPlayedAni = true;
                }

                // For example, with start 10, execute time 0.2 and duration 1.5, the lead-in ends
                // on the first Run at or after time 11.7. Until then, Run returns true.
                if (this.m_fStartTime + this.m_fExcuteTime + this.m_data.fDuration <= Time.time)
                {
                    m_Action.PreAnimationCmdEnd();
                    return false;
                }
            }

            return true;
        }

        public override void Recovery()
        {
            base.Recovery();
            m_data = null;
            m_bPlayedAni = false;
        }

        private bool m_bPlayedAni = false;
    }
}
