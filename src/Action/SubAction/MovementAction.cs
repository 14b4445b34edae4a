/*
 * Moves a creature along a path with its own MoveController. The path is either one set with
 * SetPath, or a route from the current position to the target point, with optional pathfinding.
 * Success means the controller has stopped and reports FindPathResult true. On End, the static
 * MoveComplete fires when a target ID is set, and the per-instance end callback gets the success
 * flag. Cancel also calls the end callback, but clears the target ID first, so MoveComplete does
 * not fire on cancel.
 */
using UnityEngine;
using System.Collections.Generic;
using Action.Controller;
using Action.Base;

namespace Action.SubAction
{
    /// <summary>
    /// 角色的寻路移动行为
    /// </summary>
    public class MovementAction : IObjectAction
    {
        /// <summary>
        /// 移动到目的地的回调
        /// </summary>
        public delegate void MoveCompleteCallBack(CreatureObject MoveObject, ulong TargetID);       

        protected CreatureObject m_Owner = null;
        protected MoveController m_MoveController;
        
        private bool m_bFindPath = false;
        private bool m_bIsTellServer = false;
        protected Vector3 m_vTargetPos;
        private ulong m_TargetID = 0;
        private bool m_bIsRun = false;

        public bool IsTellServer
        {
            get { return m_bIsTellServer; }
            set { m_bIsTellServer = value; }
        }

        public ulong TargetID
        {
            get{ return m_TargetID; }
            set { m_TargetID = value; }
        }

        public string __Type { get { return "_Move"; } }

        private int m_iPathLength;
        private Vector3[] m_paths;

        /// <summary>
        /// Static, so one set of handlers hears completions from every MovementAction.
        /// </summary>
        public static MoveCompleteCallBack MoveComplete;

        private MovementActionEndCallBack m_endCall;
        private object m_endCallParam;
        /// <summary>
        /// Only stored and returned here.
        /// </summary>
        private object m_attachObj;

        private bool m_isSucc = false;
        private bool m_run = false;
        public MovementAction()
        {
            m_MoveController = new MoveController();
        }

        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
            m_MoveController.SetData(m_Owner, -1f);
        }
  
        public void Begin()
        {
            // 播放跑动动画
            (m_Owner.AnimComp as ActionAnimationComp).PlayMoveAnimation(m_bIsRun);
            m_isSucc = false;
            m_MoveController.SetNeedFindPath(m_bFindPath);
            m_MoveController.SetNeedTellServer(m_bIsTellServer);
            // The old path is cleared before new points are added.
            m_MoveController.ClearPath(); 
            if (m_paths == null)
            {
                m_MoveController.AddMovePoint(m_Owner.GetPosition());
                m_MoveController.AddMovePoint(m_vTargetPos);
            }
            else
            {
                // Copies the first m_iPathLength entries, which must not exceed the array's
                // length.
                for (int i = 0; i < m_iPathLength; i++)
                {
                    m_MoveController.AddMovePoint(m_paths[i]);
                }
                // Cleared so a later Begin without SetPath goes back to the two-point route.
                m_paths = null;
            }
            m_MoveController.Start();
        }

        /// <summary>
        /// The target ID and offset distance go straight to the controller.
        /// </summary>
        public void SetData(Vector3 vTargetPos, ulong targetID, bool bFindPath, float fOffDis, bool bTellServer)
        {
            m_bFindPath = bFindPath;
            m_vTargetPos = vTargetPos;
            m_TargetID = targetID;
            m_bIsTellServer = bTellServer;
            m_MoveController.SetTargetID(m_TargetID);
            m_MoveController.SetOffDis(fOffDis);
        }

        public void SetIsRun(bool bIsRun)
        {
            m_bIsRun =bIsRun; 
        }

        public void SetEndCallBack(MovementActionEndCallBack endfunc, object param)
        {
            m_endCall = endfunc;
            m_endCallParam = param;
        }

        public object AttachOgject {
            get { return m_attachObj; }
            set {m_attachObj = value;} }

        /// <summary>
        /// 使用自定义寻路结果：优先级：最高
        /// </summary>
        /// <param name="paths"></param>
        public void SetPath(Vector3[] paths, int iPathLength)
        {
            // Turns pathfinding off so the given points are used as they are. SetData sets the
            // flag again, so SetPath must come after it.
            m_bFindPath = false;
            m_paths = paths;
            m_iPathLength = iPathLength;
        }

        public List<Vector3> GetPath()
        {
            if (m_MoveController == null)
            {
                return null;
            }
            return m_MoveController.MovePath;
        }

        public int GetPathLength()
        {
            return m_iPathLength;
        }

        public bool Run()
        {
            m_run = m_MoveController.Run();
            // Stays false while moving, and also when the controller stopped without a path
            // result.
            m_isSucc = !m_run && m_MoveController.FindPathResult;
            return m_run;           
        }

        public void End()
        {
            m_paths = null;
            m_MoveController.Stop();

            if (m_TargetID != 0)
            {
                if (MoveComplete != null)
                {
                    MoveComplete(m_Owner, m_TargetID);
                }
                // Reset after firing, so a later End does not report the same target again.
                m_TargetID = 0;
                m_MoveController.SetTargetID(m_TargetID);
            }

            if(m_endCall != null)
            {
                m_endCall(m_isSucc, m_Owner, m_endCallParam);
            }
        }

        public void Recover()
        {
            m_paths = null;
            m_Owner = null;
            m_endCall = null;
            m_endCallParam = null;
            m_isSucc = false;
            m_attachObj = null;
            if (m_MoveController != null)
            {
                m_MoveController.ClearInfo();
            }
            
        }

        public void Release()
        {
            m_MoveController.Release();
            m_MoveController = null;
            m_paths = null;
        }

        public EActionCancelType Cancel(IObjectAction action)
        {
            m_TargetID = 0;
            m_paths = null;
            m_MoveController.Stop();
            if (action is SkillAction)
            {
                (action as SkillAction).m_needPreAni = true;
            }
            if(action is MoveAttackAction)
            {
                (action as MoveAttackAction).m_needPreAni = true;
            }
            // m_isSucc holds what the last Run left; Begin resets it to false.
            if (m_endCall != null)
            {
                m_endCall(m_isSucc, m_Owner, m_endCallParam);
            }
            return EActionCancelType.Cancel;
        }
    }
}
