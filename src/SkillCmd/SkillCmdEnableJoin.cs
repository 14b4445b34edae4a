/*
 * Reads a command row made of an execute time and a show ID. For verified actions, when base.Run()
 * returns false, it adds that show ID to the action's Join component. For an unverified action,
 * Run returns false without touching the component.
 */
using System;
using UnityEngine;
using Action.SubAction;
using Action;
using SkillComponents;

//设为连续攻击
namespace SkillCmd
{
    public class SkillCmdDataEnableJoin:SkillCmdDataBase
    {
        /// <summary>
        /// param[0] and param[1] must exist and parse, or Convert throws. For example,
        /// {"1.2","2001"} gives fExcuteTime 1.2 and show ID 2001.
        /// </summary>
        public static SkillCmdDataEnableJoin GetData(string[] param)
        {
            SkillCmdDataEnableJoin data = new SkillCmdDataEnableJoin();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.iEnableJoinShowID = Convert.ToInt32(param[1]);
            return data;
        }
        public Int32 iEnableJoinShowID = -1;//需要触发的连击showid
    }

    public class SkillCmdEnableJoin:SkillCmdBase
    {
        protected SkillCmdDataEnableJoin m_data;
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.EnableJoin;
        }


        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);

             m_bIsVerify = action.GetIsVerify();
             // The data must be a SkillCmdDataEnableJoin, because Run reads its show ID.
             m_data = data as SkillCmdDataEnableJoin;
        }


        public override bool Run()
        {
            if(m_bIsVerify)
            {
                if (base.Run() == false)
                {
                    SkillCompJoin comp = m_Action.GetCmdComp(ESkillCompType.Join) as SkillCompJoin;
                    comp.AddJoinShowID(m_data.iEnableJoinShowID);

                    return false;
                }
                return true;
            }

            return false;
        }


        /// <summary>
        /// Clears the verify flag and the parsed data along with the base state.
        /// </summary>
        public override void Recovery()
        {
            base.Recovery();
            m_bIsVerify = false;
            m_data = null;
        }

        private bool m_bIsVerify = false;
    }
}
