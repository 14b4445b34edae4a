/*
 * Reads a filter command row: execute time, color as an integer, duration, power and intensity.
 * When base.Run() returns false, it starts a damage filter on the action's owner through
 * DamageFilterController and returns false.
 */
using System;
using UnityEngine;
using Action;
using Action.SubAction;

//滤镜
namespace SkillCmd
{
    public class SkillCmdDataFilter : SkillCmdDataBase
    {
        public static SkillCmdDataFilter GetData(string[] param)
        {
            SkillCmdDataFilter data = new SkillCmdDataFilter();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            // The color is parsed as a signed int and cast to uint in Run. The unchecked cast
            // keeps the bits, so "-1" becomes 0xFFFFFFFF.
            data.iFilterColor = Convert.ToInt32(param[1]);
            data.fFilterDuration = Convert.ToSingle(param[2]);
            data.fFilterPower = Convert.ToSingle(param[3]);
            data.fFilterIntensity = Convert.ToSingle(param[4]);
            return data;
        }

        public Int32 iFilterColor = 0;//滤镜颜色
        public float fFilterDuration = 0;//滤镜时长
        public float fFilterPower = 0;//滤镜产生的强度
        public float fFilterIntensity = 0;//滤镜强度
    }
    public class SkillCmdFilter : SkillCmdBase
    {
        protected SkillCmdDataFilter m_data;
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.PlayFilter;
        }
        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
            m_data = data as SkillCmdDataFilter;
        }


        public override bool Run()
        {
            if (base.Run() == false)
            {
                // The integer color is turned into a Color by LogicMathUtil.UintToColor before the
                // call.
                DamageFilterController.Instance.OnDamageFilter(m_Action.GetOwner(), m_data.fFilterDuration, LogicMathUtil.UintToColor((uint)m_data.iFilterColor), m_data.fFilterPower, m_data.fFilterIntensity, 1, true);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Clears the parsed data along with the base state.
        /// </summary>
        public override void Recovery()
        {
            base.Recovery();
            m_data = null;
        }

    }
}
