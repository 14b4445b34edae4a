
/*
 * Slows the owner's animation playback for a set duration, then sets the speed back to 1.
 * StartSlow sets the speed and records the start time, Update polls Time.time each frame, and
 * Removed restores the speed if a slow is still running. The owner is cast to CreatureObject, and
 * its AnimComp to ActionAnimationComp.
 */
using UnityEngine;

namespace Logic.Component
{
    public class SlowAnimComponent : ComponentBase
    {
        private static SimpleObjectPoll<SlowAnimComponent> s_pool;
        public static SlowAnimComponent GetNewComp()
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<SlowAnimComponent>();
            }
            return s_pool.GetNode();
        }

        /// <summary>
        /// Takes the base type and casts it to this type before pooling.
        /// </summary>
        public static void Recovery(ComponentBase comp)
        {
            if (s_pool != null)
            {
                s_pool.RecoverNode(comp as SlowAnimComponent);
            }
        }

        public static void Clear()
        {
            if (s_pool != null)
            {
                s_pool.Clear();
            }
        }

        /// <summary>
        /// Start time in Time.time seconds, which is scaled game time, plus the length of the slow
        /// and whether one is running.
        /// </summary>
        private float m_fStartTime = 0;
        private float m_fDuration = 0;
        private bool m_bIsStart = false;

        public override void Added()
        {
            base.Added();
            animObj = Owner as CreatureObject;
        }

        /// <summary>
        /// Calling this during a slow restarts the timer with the new duration and scale. For
        /// example, StartSlow(0.2f, 1.5f) at time 10 restores the speed on the first Update at or
        /// after 11.5. A zero or negative duration restores it on the next Update.
        /// </summary>
        public void StartSlow(float fSlowScale, float fDuration)
        {
            m_fStartTime = Time.time;
            m_bIsStart = true;
            m_fDuration = fDuration;
            (animObj.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(fSlowScale);
        }


        public override void Update()
        {
            if (m_bIsStart)
            {
                if (Time.time - m_fStartTime >= m_fDuration)
                {
                    (animObj.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(1f);
                    m_bIsStart = false;
                }
            }
        }

        public override void Removed()
        {
            base.Removed();
            // Removing the component during a slow puts the speed back to 1 before the instance
            // returns to the pool.
            if (m_bIsStart)
            {
                (animObj.AnimComp as ActionAnimationComp).SetPlayAnimationSpeed(1f);
                m_bIsStart = false;
            }
            Recovery(this);
            animObj = null;
        }

        /// <summary>
        /// Set from Owner in Added and nulled in Removed after pooling.
        /// </summary>
        private AnimationObject animObj;



        public static string CompName = "SlowAnim";
    }

}
