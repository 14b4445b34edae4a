/*
 * Keeps a creature standing. It replays the stand animation whenever the owner raises
 * "FightChanged", and plays an idle variation after a random wait. Init must run before Begin,
 * because Begin subscribes the delegate that Init caches; End, Recover and Cancel each unsubscribe
 * it. Run always returns true, so the action lasts until another action cancels it. If that action
 * is a SkillAction or a MoveAttackAction, Cancel sets its m_needPreAni flag.
 */
using UnityEngine;
using System;

namespace Action.SubAction
{
    /// <summary>
    /// 站立动作
    /// </summary>
    public class IdleAction : Action.Base.IObjectAction
    {
        public string __Type { get { return "_Idle"; } }
        protected CreatureObject m_Owner = null;
        /// <summary>
        /// Created once, so the delegate passed to AddNotify is the same instance later passed to
        /// RemoveNotify.
        /// </summary>
        protected LogicalMessageNotifyCallback m_FightChangeNotify;
        private float m_lastPlayIdleAniTime = 0f;

        /// <summary>
        /// Zero means no wait has been chosen yet, and the next CheckPlayIdleAnimation call picks
        /// one.
        /// </summary>
        private float m_randomIdleTime = 0f;

        public void Init(CreatureObject owner)
        {
            // The null check lets a reused instance keep one delegate across repeated Init calls.
            if (m_FightChangeNotify == null) m_FightChangeNotify = FightChanged;
            m_Owner = owner;
        }

        public void Begin()
        {
            if (m_Owner.AnimComp != null)
            {
                ((m_Owner.AnimComp as ActionAnimationComp)).PlayStandAnimation();
            }
            m_lastPlayIdleAniTime = Time.time;
            m_Owner.AddNotify("FightChanged", m_FightChangeNotify, null);
        }

        public bool Run()
        {
            CheckPlayIdleAnimation();
            return true;
        }

        public void End()
        {
            if(m_Owner != null)
            {
                m_Owner.RemoveNotify("FightChanged", m_FightChangeNotify);
            }
        }

        public void Recover()
        {
            if (m_Owner != null)
            {
                m_Owner.RemoveNotify("FightChanged", m_FightChangeNotify);
            }
            // Clearing the owner stops a recovered instance from holding the creature; Init must
            // run again before Begin.
            m_Owner = null;
        }

        void FightChanged(object value, object param)
        {
            if (m_Owner != null)
            {
                ((m_Owner.AnimComp as ActionAnimationComp)).PlayStandAnimation();
            }
        }

        public void Release()
        {
            
        }

        public Action.Base.EActionCancelType Cancel(Action.Base.IObjectAction action)
        {
            if (action is SkillAction)
            {
                (action as SkillAction).m_needPreAni = true;
            }
            else if (action is MoveAttackAction)
            {
                (action as MoveAttackAction).m_needPreAni = true;
            }
            if(m_Owner != null)
            {
                m_Owner.RemoveNotify("FightChanged", m_FightChangeNotify);
            }
            return Action.Base.EActionCancelType.Cancel;
        }

        /// <summary>
        /// The first call picks a wait of 10 to 35 seconds and restarts the clock. Later calls play
        /// the idle animation once the wait has passed, then pick a new wait of 15 to 30 seconds.
        /// Example: with a wait of 20 set at time 100, the call at 120.1 plays the animation.
        /// </summary>
        private void CheckPlayIdleAnimation()
        {
            if(m_randomIdleTime==0)
            {
                m_randomIdleTime = UnityEngine.Random.Range(10f, 35f);
                m_lastPlayIdleAniTime = Time.time;
            }
            else if (Time.time - m_lastPlayIdleAniTime > m_randomIdleTime)
            {
                m_randomIdleTime = UnityEngine.Random.Range(15f, 30f);
                m_lastPlayIdleAniTime = Time.time;

                if (m_Owner.AnimComp != null)
                    ((m_Owner.AnimComp as ActionAnimationComp)).PlayIdleAnimation();
            }
        }
    }
}
