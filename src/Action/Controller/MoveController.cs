/*
 * Moves a creature along a list of waypoints on the XZ plane, one frame at a time. Start can fill
 * the path through the static FindPath hook and report it through TellServer, then aims at the
 * second point. After that, Run must be called every frame until it returns false. Each Run step
 * advances the creature by speed times frame time and switches to the next segment once the
 * squared horizontal distance from the segment's start point reaches the segment's squared length.
 * Every position written back is snapped to ground height, and facing changes go through
 * RotateController.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Action.Controller
{
    public class MoveController
    {
        /// <summary>
        /// The path list is passed by ref so the hook can fill or replace it; returning false makes
        /// Start abort without running.
        /// </summary>
        public delegate bool FindPathCallBack(ref List<Vector3> paths, CreatureObject moveObject, ulong targetId, bool bFindPath, float offDis);
        public delegate void TellServerCallback(CreatureObject moveObject, List<Vector3> paths);
        public delegate void NextMovePointChanged(CreatureObject moveObject, Vector3 forward);

        public static FindPathCallBack FindPath;
        public static TellServerCallback TellServer;
        public static NextMovePointChanged nextMovePointChanged;

        protected CreatureObject m_MoveObject = null;
        protected ulong m_TargetID = 0;
        protected List<Vector3> m_MovePath = null;
        protected int m_iNowPointIndex = 0;
        protected float m_fSecDistance = 0;     // 两点之间距离的平方
        protected bool m_bIsRun = false;
        protected Vector3 m_vForward;
        private bool m_bFindPath = false;
        private bool m_bTellServer = false;
        private float m_OffDis = 0f;
        /// <summary>
        /// A negative value means the creature's own GetMoveSpeed is read every frame; a
        /// non-negative value overrides it.
        /// </summary>
        private float m_fSpeed = -1f;
        private bool m_FindPathResult = false;

        public bool IsRun { get { return m_bIsRun; } }

        #region 构造析构
        public MoveController()
        {
            m_MovePath = new List<Vector3>();
        }
        #endregion;

        #region 点操作
        public void ClearPath()
        {
            m_MovePath.Clear();
        }

        public void AddMovePoint(Vector3 vPoint)
        {
            m_MovePath.Add(vPoint);
        }
        #endregion

		#region "设置变量数据"
		public void SetData(CreatureObject moveObject, float fSpeed = -1f)
		{
			m_MoveObject = moveObject;
            m_fSpeed = fSpeed;
		}

		public void SetTargetID(ulong targetId)
		{
			m_TargetID = targetId;
		}

        public void SetOffDis(float offDis)
        {
            m_OffDis = offDis;
        }


        public void SetNeedFindPath(bool bFindPath)
        {
            m_bFindPath = bFindPath;
        }

        public void SetNeedTellServer(bool bTellServer)
        {
            m_bTellServer = bTellServer;
        }

		public List<Vector3> MovePath
		{
			get { return m_MovePath; }
		}

        public bool FindPathResult { get { return m_FindPathResult; } }
		#endregion
        public void Start()
        {
            m_FindPathResult = true;
            if (m_bFindPath)
            {
                // A missing FindPath hook counts as a failed search, so FindPathResult and IsRun
                // are both left false.
                if (FindPath == null || !FindPath(ref m_MovePath, m_MoveObject, m_TargetID, true, m_OffDis))
                {
					m_FindPathResult = false;
					m_bIsRun = false;
					return;
                }
            }


            if (m_bTellServer)
            {
                if(TellServer != null)
                {
                    TellServer(m_MoveObject, m_MovePath);
                }
            }

            m_bIsRun = true;
            m_iNowPointIndex = 0;

            // With fewer than two points no direction is set, and the first Run call returns false
            // because the index check fails.
            if (m_MovePath.Count() >= 2)
            {
                m_vForward = m_MovePath[m_iNowPointIndex + 1] - m_MovePath[m_iNowPointIndex];
                m_vForward.y = 0;
                // The squared length is stored so Run can compare squared distances without a
                // square root; y is zeroed first so height differences don't count.
                m_fSecDistance = m_vForward.magnitude * m_vForward.magnitude;
                m_vForward.Normalize();

                RotateController.Instance.SetObjectForward(m_MoveObject, m_vForward);
            }
        }

        public void Stop()
        {
            m_bIsRun = false;
        }

        public bool Run()
        {
            if (!m_bIsRun)
                return false;

            // The index marks the start of the current segment, so once it reaches the last point
            // there is no segment left and the move is over.
            if (!(m_iNowPointIndex < m_MovePath.Count() - 1))
            {
                return false;
            }

            float realSpeed = UnityEngine.Time.deltaTime;

            if (m_fSpeed < 0)
            {
                realSpeed *= m_MoveObject.GetMoveSpeed();
            }
            else
            {
                realSpeed *= m_fSpeed;
            }

            // The step is taken from the creature's current position, not from the path. The
            // creature is placed back onto a waypoint only when a segment ends.
            Vector3 nowPosition = m_MoveObject.GetPosition() + m_vForward * realSpeed;

            float distance 
                = nowPosition.x - m_MovePath[m_iNowPointIndex].x;
            float fNowSecDistance = distance * distance;
            distance = nowPosition.z - m_MovePath[m_iNowPointIndex].z;
            fNowSecDistance += distance * distance;

            // Example: for a segment from (0,0,0) to (3,0,4), the squared length is 25. A
            // predicted position at x=3.1, z=4.1 gives 9.61+16.81=26.42, so the segment is
            // finished and the creature is placed on the next point instead of overshooting it.
            if(fNowSecDistance >= m_fSecDistance)
            {
                m_iNowPointIndex++;

                // Reaching the final point places the creature exactly on it and ends the move.
                if (!(m_iNowPointIndex < m_MovePath.Count() - 1))
                {
                    nowPosition = m_MovePath[m_iNowPointIndex];
                    nowPosition.y = PhysicsUtil.GetGroundHeight(nowPosition);
                    m_MoveObject.SetPosition(nowPosition);
                    return false;
                }
                else
                {
                    m_vForward = m_MovePath[m_iNowPointIndex + 1] - m_MovePath[m_iNowPointIndex];
                    m_vForward.y = 0;
                    m_fSecDistance = m_vForward.magnitude * m_vForward.magnitude;
                    m_vForward.Normalize();

                    nowPosition = m_MovePath[m_iNowPointIndex];
                    RotateController.Instance.SetObjectForward(m_MoveObject, m_vForward);

                    // The point-change notification fires only for moves whose path came from
                    // FindPath.
                    if(m_bFindPath && nextMovePointChanged != null)
                    {
                        nextMovePointChanged(m_MoveObject, m_vForward);
                    }
                }
            }

            nowPosition.y = PhysicsUtil.GetGroundHeight(nowPosition);
            m_MoveObject.SetPosition(nowPosition);

            return true;
        }

        public void Release()
        {
            m_MovePath.Clear();
            // After Release the path list is null, so this controller must not be started, run or
            // cleared again, since those calls use the list.
            m_MovePath = null;
            m_bFindPath = false;
        }

		public void ClearInfo()
		{
			// Unlike Release, this keeps the list, so the controller can be refilled with
			// AddMovePoint and started again.
			Stop();
			m_MovePath.Clear();
			m_bFindPath = false;
		}
	}
}
