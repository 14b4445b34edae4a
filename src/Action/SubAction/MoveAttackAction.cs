/*
 * Moves the owner toward a skill target until SkillUtil.JudgeAttackDistance reports it is in
 * range, then stops and releases the skill through ActionInterface. Begin gives the owned
 * MoveController a two-point path from the current position to the target. Run checks range before
 * each movement step. Cancel stops movement and passes the pre-animation values on to a following
 * SkillAction.
 */
using UnityEngine;
using Skill;
using Action.Controller;
using Action.Base;

namespace Action.SubAction
{
    /// <summary>
    /// 移动攻击动作
    /// </summary>
    public class MoveAttackAction : IObjectAction
    {
        protected CreatureObject m_Owner = null;
        protected Skill.SkillScriptData m_ScriptData = null;
        protected CreatureObject m_target = null;
        protected Vector3 m_vTargetPos;
        protected int m_iSkillID = -1;
        /// <summary>
        /// Built once in the constructor. Recover only clears its info, so a reused instance keeps
        /// it, while Release sets it to null.
        /// </summary>
        protected MoveController m_MoveController;

        private bool m_bIsFindPath = false;
        private bool m_bIsTellServer = false;

        public bool IsTellServer
        {
            get { return m_bIsTellServer; }
            set { m_bIsTellServer = value; }
        }

        public string __Type { get { return "_MoveAK"; } }

        /// <summary>
        /// Set by actions this one cancels, and handed on to a SkillAction in Cancel.
        /// </summary>
        public bool m_needPreAni = false;
        public int m_joinPreShowID = -1;
        private bool m_isNowCanAttack = false;
        public MoveAttackAction()
        {
            m_MoveController = new MoveController();
        }

        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
            m_MoveController.SetData(m_Owner, -1f);
        }

        public void SetData(int iSkillID, SkillScriptData ScriptData, CreatureObject target, Vector3 vTargetPos, bool bIsFindPath, bool bTellServer)
        {
            m_iSkillID = iSkillID;
            m_ScriptData = ScriptData;
            m_target = target;
            m_vTargetPos = vTargetPos;
            m_bIsFindPath = bIsFindPath;
            m_bIsTellServer = bTellServer;
        }
        
        public void Begin()
        {
            // 播放跑动动画
            (m_Owner.AnimComp as ActionAnimationComp).PlayMoveAnimation(false);

            m_MoveController.SetNeedFindPath(m_bIsFindPath);
            m_MoveController.SetNeedTellServer(m_bIsTellServer);
            m_MoveController.ClearPath();
            // The path always starts at the owner's current position.
            m_MoveController.AddMovePoint(m_Owner.GetPosition());
            // Only targets other than None (a point) and LockOrNone follow the target object's current
            // position; the rest go to the stored point.
            if (m_ScriptData.targetType != ESkillTargetType.None && m_ScriptData.targetType != ESkillTargetType.LockOrNone)
            {
                if (m_target != null)
                {
                    m_MoveController.AddMovePoint(m_target.GetPosition());
                }
                else
                {
                    m_MoveController.AddMovePoint(m_vTargetPos);
                }
            }
            else
            {
                m_MoveController.AddMovePoint(m_vTargetPos);
            }
            m_MoveController.Start();
        }

        public bool Run()
        {
            // Passed by ref, so the check can rewrite m_vTargetPos, which End then hands to
            // ReleaseSkill.
            m_isNowCanAttack = SkillUtil.JudgeAttackDistance(m_Owner, m_ScriptData, m_target, ref m_vTargetPos);
            if (m_isNowCanAttack)
            {
                // End is called directly while Run still returns true, so reaching range, not the
                // path's end, finishes the approach.
                End();
                return true;
            }

            // The controller returns false when it stops moving, which ends this action without
            // releasing the skill.
            if (!m_MoveController.Run())
            {
                return false;
            }

            return true;
        }

        public void End()
        {
            m_MoveController.Stop();
            
            // The skill is released only when the range check passed; any other End just stops
            // movement.
            if (m_isNowCanAttack)
                ActionInterface.Instance.ReleaseSkill(
                    m_Owner, m_iSkillID, m_ScriptData.showID, m_target, m_vTargetPos, true, m_bIsFindPath);
            
        }

        public void Release()
        {
            m_MoveController.Release();
            m_MoveController = null;

            m_iSkillID = -1;
        }

        public void Recover()
        {
            m_ScriptData = null;
            m_Owner = null;
            m_target = null;
            m_iSkillID = -1;
            m_needPreAni = false;
            m_joinPreShowID = -1;
            m_isNowCanAttack = false;

            if (m_MoveController != null)
            {
                m_MoveController.ClearInfo();
            }
        }

        public EActionCancelType Cancel(IObjectAction action)
        {
            m_MoveController.Stop();
            // An exact type test: an IdleAction gets no extra stand call here, since its own Begin
            // plays one.
            if(action.GetType() != typeof(IdleAction))
            {
                ((m_Owner.AnimComp as ActionAnimationComp)).PlayStandAnimation();
            }
            if (action is SkillAction)
            {
                (action as SkillAction).m_joinPreShowID = m_joinPreShowID;
                (action as SkillAction).m_needPreAni = m_needPreAni;
            }
            return EActionCancelType.Cancel;
        }

        public SkillScriptData GetData()
        {
            return m_ScriptData;
        }
    }
}
