/*
 * Drives an owner's animation playback speed over a fixed duration, either by sampling a curve or
 * by a linear ramp. It sets the speed back to 1 when the time runs out or when the component is
 * recycled with an owner.
 */
using UnityEngine;
using Action;

namespace SkillComponents
{
	public class SkillCompAnimationSpeed : SkillCompBase
	{
		private CreatureObject m_Owner = null;
		private float m_fDuringTime = 0.0f;
		private float m_fSpeed = 0.0f;
		private float m_fASpeed = 0.0f;
		private AnimationCurve m_ac = null;
		private bool m_useCurve = false;
		private float m_fStartTime = 0.0f;
		private float m_fPassTime;
		private float m_fCurSpeed;

        #region interface

        public ESkillCompType GetCompType()
        {
            return ESkillCompType.AnimationSpeed;
        }

		public void Init()
		{
		}
		
		public void SetData(CreatureObject owner, float duringTime, float speed, float aSpeed)
		{
			m_Owner = owner;
			m_fDuringTime = duringTime;
			m_fSpeed = speed;
			m_fASpeed = aSpeed;
			m_fStartTime = Time.time;
		}

		public void SetData(CreatureObject owner, float duringTime, AnimationCurve ac)
		{
			m_Owner = owner;
			m_fDuringTime = duringTime;
			m_ac = ac;
			m_fStartTime = Time.time;
			m_useCurve = true;
		}
		
		public void Recovery()
		{
			if(m_Owner != null)
			{
				(m_Owner.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(1.0f);
			}
			m_Owner = null;
			m_fDuringTime = 0.0f;
			m_fSpeed = 0.0f;
			m_fASpeed = 0.0f;
			m_useCurve = false;
			m_ac = null;
		}

        /// <summary>
        /// Returns false when there is no owner or once elapsed time reaches the duration.
        /// Otherwise it applies the current speed and returns true.
        /// </summary>
        public bool Update()
        {
			if(m_Owner == null)
			{
				return false;
			}

			m_fPassTime = Time.time - m_fStartTime;
			if(m_fPassTime >= m_fDuringTime)
			{
				(m_Owner.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(1.0f);
				return false;
			}
			if(m_useCurve && m_ac != null)
			{
				// The curve is sampled at the seconds elapsed since SetData, not at a fraction of
				// the duration.
				m_fCurSpeed = m_ac.Evaluate(m_fPassTime);
			}
			else
			{
				// Example: start speed 0.5 and acceleration 1, at 0.3 seconds in, give 0.8.
				m_fCurSpeed = m_fSpeed + m_fPassTime * m_fASpeed;
			}
			(m_Owner.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(m_fCurSpeed);

            return true;
        }


        #endregion
	}
}
