/*
 * Reads a command row made of an execute time and a show ID. For verified actions, when base.Run()
 * returns false, it removes that show ID from the action's Join component. For an unverified
 * action, Run returns false without touching the component.
 */
using System;
using UnityEngine;
using Action.SubAction;
using SkillComponents;
using Action;
using Skill;

//取消技能连续攻击showID不能发动
namespace SkillCmd
{
    public class SkillCmdDataDisableJoin:SkillCmdDataBase
    {
        /// <summary>
        /// param[0] and param[1] must exist and parse, or Convert throws. For example,
        /// {"0.5","1002"} gives fExcuteTime 0.5 and show ID 1002.
        /// </summary>
        public static SkillCmdDataDisableJoin GetData(string[] param)
        {
            SkillCmdDataDisableJoin data = new SkillCmdDataDisableJoin();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.iDisableJoinShowID = Convert.ToInt32(param[1]);
            return data;
        }
        public Int32 iDisableJoinShowID = -1;//需要取消的连击showid

    }

    public class SkillCmdDisableJoin:SkillCmdBase
    {
        protected SkillCmdDataDisableJoin m_data;
        public override ESkillExecuteFuncType GetCmdType()
        {
            return ESkillExecuteFuncType.DisableJoin;
        }


        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);

            // The data must be a SkillCmdDataDisableJoin, because Run reads its show ID.
            m_data = data as SkillCmdDataDisableJoin;

            m_bIsVerify = action.GetIsVerify();
        }


        public override bool Run()
        {
            if (m_bIsVerify)
            {
                if (base.Run() == false)
                {
                    SkillCompJoin comp = m_Action.GetCmdComp(ESkillCompType.Join) as SkillCompJoin;
                    comp.RemoveJoinShowID(m_data.iDisableJoinShowID);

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
