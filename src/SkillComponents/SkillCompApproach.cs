/*
 * Moves an owner straight toward a target each frame until it is within the approach distance,
 * snapping its height to the ground and, when a server callback exists, reporting each step.
 */
using System.Collections.Generic;
using Action.Controller;
using UnityEngine;

namespace SkillComponents
{
    public class SkillCompApproach : SkillCompBase
    {
        private CreatureObject m_Owner = null;

        private CreatureObject m_Target = null;

        private float m_fSpeed = 0;

        private float m_fDistance = 0;


        /// <summary>
        /// Reused on each step: cleared, then refilled with the current and next positions before
        /// being sent.
        /// </summary>
        private List<Vector3> m_Paths = new List<Vector3>();

        #region interface

        public void Init()
        {
        }

        public ESkillCompType GetCompType()
        {
            return ESkillCompType.Approach;
        }

        public void SetData(CreatureObject owner, CreatureObject target, float fSpeed, float fDistance)
        {
            m_Owner = owner;
            m_Target = target;
            m_fSpeed = fSpeed;
            m_fDistance = fDistance;
        }

        public bool Update()
        {
            if (m_Owner == null || m_Target == null)
            {
                return false;
            }

            // Moves only while farther than distance plus target volume minus 1; for example,
            // distance 3 and volume 1.5 stop it at 3.5. Within range it stays put but still
            // returns true. Only a null owner or target makes Update return false.
            if (Vector3.Distance(m_Owner.GetPosition(), m_Target.GetPosition()) > m_fDistance + m_Target.Volume - 1)
            {
                // Step length scales with frame time: speed 4 at 0.02 seconds moves 0.08 units.
                var _fMoveDis = Time.deltaTime * m_fSpeed;
                var vDir = m_Target.GetPosition() - m_Owner.GetPosition();
                vDir.Normalize();
                
				var vPos = m_Owner.GetPosition() + vDir * _fMoveDis;

                vPos.y = PhysicsUtil.GetGroundHeight(vPos); //z轴保存不受影响
                
                //通知服务器
				if (MoveController.TellServer != null)
				{
					m_Paths.Clear();
					m_Paths.Add(m_Owner.GetPosition());
					m_Paths.Add(vPos);

                    MoveController.TellServer(m_Owner, m_Paths);
				}

                m_Owner.SetPosition(vPos);
            }

            return true;
        }


        public void Recovery()
        {
            m_Owner = null;
            m_Target = null;
        }
        #endregion
    }
}
