/*
 * Wraps a MoveController so a skill can move its owner at a set speed, along given waypoints or
 * toward one target point, and can stop or query that movement. Update advances the controller and
 * passes on its result.
 */
using Action.Controller;
using UnityEngine;

namespace SkillComponents
{
    /// <summary>
    ///     可移动功能组件
    /// </summary>
    public class SkillCompMove : SkillCompBase
    {
        private CreatureObject m_Owner;
        private MoveController m_MoveController;

        private float m_fSpeed = 0;

        #region interface

        /// <summary>
        /// Runs each time the pool hands the component out and gives it a fresh controller. SetData
        /// depends on this, because it uses the controller without a null check.
        /// </summary>
        public void Init()
        {
            m_MoveController = new MoveController();
        }

        public ESkillCompType GetCompType()
        {
            return ESkillCompType.Move;
        }

        public void SetData(CreatureObject owner, float fSpeed)
        {
            m_Owner = owner;
            m_fSpeed = fSpeed;

            m_MoveController.SetData(m_Owner, m_fSpeed);
        }

        /// <summary>
        ///     开始移动
        /// </summary>
        /// <param name="paths">路径点</param>
        /// <param name="iPathLength">路径点长度</param>
        /// <param name="bTellServer">是否通知服务器</param>
        public bool StartMove(Vector3[] paths, int iPathLength, bool bTellServer = false)
        {
            // Returns false without touching the controller until SetData has supplied an owner.
            if (m_Owner == null)
            {
                return false;
            }

            m_MoveController.ClearPath();

            // Copies the first iPathLength points, which must not exceed paths.Length. Path
            // finding is turned off for these points.
            for (int i = 0; i < iPathLength; i++)
            {
                m_MoveController.AddMovePoint(paths[i]);
            }
            m_MoveController.SetNeedFindPath(false);
            m_MoveController.SetNeedTellServer(bTellServer);
            m_MoveController.Start();

            return true;
        }

        /// <summary>
        /// Builds a two-point path from the owner's current position to vTargetPos, with route
        /// search on by default. It also creates the controller if Init never ran.
        /// </summary>
        public bool StartMove(Vector3 vTargetPos, bool bFindPath = true, bool bTellServer = false)
        {
            if (m_Owner == null)
            {
                return false;
            }

            if (m_MoveController == null)
            {
                m_MoveController = new MoveController();
            }

            m_MoveController.ClearPath();
            m_MoveController.AddMovePoint(m_Owner.GetPosition());
            m_MoveController.AddMovePoint(vTargetPos);
            m_MoveController.SetNeedFindPath(bFindPath);
            m_MoveController.SetNeedTellServer(bTellServer);
            m_MoveController.Start();

            return true;
        }

        public void StopMove()
        {
            // Stop is skipped while no owner is set, so a freshly fetched component ignores stop
            // requests.
            if (m_Owner == null)
            {
                return;
            }
            if (m_MoveController == null)
            {
                return;
            }
            m_MoveController.Stop();
        }

        public bool IsMove()
        {
            if (m_Owner == null)
            {
                return false;
            }

            if (m_MoveController == null)
            {
                return false;
            }

            return m_MoveController.IsRun;
        }

        public bool Update()
        {
            if (m_MoveController == null)
            {
                return false;
            }

            return m_MoveController.Run();
        }


        /// <summary>
        /// Keeps the controller but clears its state; the next Init replaces it anyway.
        /// </summary>
        public void Recovery()
        {
            m_Owner = null;
            if (m_MoveController != null)
            {
                m_MoveController.ClearInfo();
            }
        }

        #endregion
    }
}
