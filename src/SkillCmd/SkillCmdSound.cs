/*
 * Plays a skill sound at a set time in a skill action. GetData turns text params into the execute
 * time, sound name and duration, and SetData keeps that data. Run plays the sound at the owner's
 * position once base.Run returns false, setting its volume from one static value shared by every
 * sound command. Recovery drops the data so the command can be reused.
 */
using System;
using UnityEngine;
using Action;
using Action.SubAction;
using Sound;

namespace SkillCmd
{
    public class SkillCmdDataSound : SkillCmdDataBase
    {
        public static SkillCmdDataSound GetData(string[] param)
        {
            SkillCmdDataSound data = new SkillCmdDataSound();
            data.textParams = param;
            // Params are read by index, so fewer than three entries, or a malformed number, throws
            // here.
            data.fExcuteTime = Convert.ToSingle(param[0]);
            // The name is stored as given; nothing checks whether it is empty.
            data.sSoundName = param[1];
            // An empty duration becomes 0, and negative values are also raised to 0.
            data.Duration = (string.IsNullOrEmpty(param[2]) == true) ? 0 : Convert.ToSingle(param[2]);
            if (data.Duration < 0) data.Duration = 0;
            return data;
        }

        public string sSoundName = "";
        public float Duration = 0;

        /// <summary>
        /// Static and unchecked: any value set here applies to every skill sound played afterwards.
        /// </summary>
        public static float SoundVolume
        {
            get
            {
                return m_fSoundVolume;
            }
            set
            {
                m_fSoundVolume = value;
            }
        }
        private static float m_fSoundVolume = 0.5f;
    }

    public class SkillCmdSound : SkillCmdBase
    {
        protected SkillCmdDataSound m_data;
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.PlaySound;
        }


        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
            m_data = data as SkillCmdDataSound;
        }


        public override bool Run()
        {
            // While base.Run returns true, that true is passed on and nothing plays; the sound is
            // started only on a call where it returns false.
            if (base.Run() == false)
            {
                // Only verified actions play sound, and nothing plays while all sound is muted.
                if (m_Action.GetIsVerify())
                {
                    if (!SoundController.Instance.MuteAllSound)
                    {
                        SoundObject soundObject = SoundController.Instance.PlaySound(m_data.sSoundName, m_Action.GetOwner().GetPosition(), m_data.Duration, null, null);
                        // Every skill sound uses the shared static volume, which starts at 0.5.
                        soundObject.Data.Volume = SkillCmdDataSound.SoundVolume;
                    }
                }

                return false;
            }

            return true;
        }


        public override void Recovery()
        {
            base.Recovery();
            // Dropping the data keeps a reused command from holding on to the last skill's params.
            m_data = null;
        }

    }
}
