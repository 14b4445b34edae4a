/*
 * Moves an owner in a straight line from a start point to an end point over a set duration,
 * snapping its height to the ground each frame. When the time is up, it places the owner at the
 * end and reports the finish.
 */
using UnityEngine;

namespace SkillComponents
{
    public class SkillCompRush : SkillCompBase
    {
        private Vector3 m_vStartPoint = Vector3.zero;
        private Vector3 m_vEndPoint = Vector3.zero;
        private CreatureObject m_Owner = null;
        private float m_fStartTime;
        private float m_fDuration;

        #region interface
        
        /// <summary>
        /// Clears the owner, so a pooled rush stays idle until SetData starts a new one.
        /// </summary>
        public void Init()
        {
            m_Owner = null;
        }

        public ESkillCompType GetCompType()
        {
            return ESkillCompType.Rush;
        }

        public void SetData(CreatureObject owner, float fDuration, Vector3 StartPoint, Vector3 EndPoint)
        {
            m_Owner = owner;
            m_fStartTime = Time.time;
            m_fDuration = fDuration;
            m_vStartPoint = StartPoint;
            m_vEndPoint = EndPoint;
        }

        public bool Update()
        {
            // A zero or negative duration is already over on the first Update, so the owner jumps
            // straight to the end point and the division below is never reached.
            if (null == m_Owner || m_fStartTime + m_fDuration <= Time.time)
            {
                if (null != m_Owner)
                {
                    var vPos = m_vEndPoint;
                    vPos.y = PhysicsUtil.GetGroundHeight(vPos); //z轴保存不受影响
                    m_Owner.SetPosition(vPos);
                    // Sent once, when the rush completes with an owner set, not when recycled
                    // early; the owner is then let go.
                    m_Owner.Notify("skillRushEnd", null);
                    m_Owner = null;
                }
                return false;
            }
            else
            {
                // Example: a duration of 0.5 with 0.2 seconds gone gives 0.4, placing the owner
                // 40% of the way from start to end.
                float fMoveRate = (Time.time - m_fStartTime)/m_fDuration;
                Vector3 vPos = Vector3.Lerp(m_vStartPoint, m_vEndPoint, fMoveRate);
                vPos.y = PhysicsUtil.GetGroundHeight(vPos); //z轴保存不受影响
                m_Owner.SetPosition(vPos);
                return true;
            }
        }

        public void Recovery()
        {
            m_Owner = null;
        }
        #endregion
    }
}
