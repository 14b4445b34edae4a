/*
 * Reads a rush command row: execute time, rate, offset and duration. SetData computes the end
 * point from the owner and the action's target position and passes it to the action's
 * ReSetTargetByCompType. When base.Run() returns false, Run gives the action's Rush component the
 * owner, the duration, the owner's current position and that end point.
 */
using System;
using UnityEngine;
using Action;
using Action.SubAction;
using SkillComponents;

//位移
namespace SkillCmd
{
    public class SkillCmdDataRush : SkillCmdDataBase
    {
        public static SkillCmdDataRush GetData(string[] param)
        {
            SkillCmdDataRush data = new SkillCmdDataRush();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.fRate = Convert.ToSingle(param[1]);
            data.fOffset = Convert.ToSingle(param[2]);
            data.fDuration = Convert.ToSingle(param[3]);
            return data;
        }

        public float fDuration = 0;
        public float fRate = 0;
        public float fOffset = 0;
    }

    public class SkillCmdRush : SkillCmdBase
    {
        private Vector3 m_endPos;
        protected SkillCmdDataRush m_data;
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.Rush;
        }



        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
            m_data = data as SkillCmdDataRush;

            CalcEndPos();
            // m_endPos is passed by ref, so this call may change the end point that Run uses.
            m_Action.ReSetTargetByCompType(ESkillCompType.Rush, ref m_endPos);
        }

        private void CalcEndPos()
        {
            CreatureObject owner = m_Action.GetOwner();
            m_endPos = m_Action.GetTargetPosition();

            // A nonzero rate lerps without clamping. With the owner at (0,0,0) and the target at
            // (10,0,0), rate 0.8 gives (8,0,0) and rate 1.5 gives (15,0,0).
            if (m_data.fRate != 0)
            {
                m_endPos = Vector3.LerpUnclamped(owner.GetPosition(), m_endPos, m_data.fRate);
            }
            else
            {
                // A zero rate moves the target point along the owner-to-target direction by the
                // offset. Offset 2 gives (12,0,0) and offset -3 gives (7,0,0). A negative offset
                // is capped at the distance, so -20 gives the owner's own position.
                float fOffset = m_data.fOffset;
                if (fOffset < 0)
                {
                    float fDistance = Vector3.Distance(m_endPos, owner.GetPosition());
                    if (-fOffset > fDistance)
                    {
                        fOffset = -fDistance;
                    }
                }

                // If the target is at the owner's position, the normalized vector is zero and the
                // end point stays at the target.
                m_endPos = (m_endPos - owner.GetPosition()).normalized * fOffset + m_endPos;
            }


        }


        public override bool Run()
        {
            if (base.Run() == false)
            {
                SkillCompRush comp = m_Action.GetCmdComp(ESkillCompType.Rush) as SkillCompRush;
                CreatureObject owner = m_Action.GetOwner();
                // The start is the owner's position at Run time, while the end point was fixed in
                // SetData.
                comp.SetData(owner, m_data.fDuration, owner.GetPosition(), m_endPos);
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
